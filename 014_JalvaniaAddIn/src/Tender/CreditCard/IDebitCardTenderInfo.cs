/*
 * Debit tender line: the shared payment fields, plus the cashback amount, swipe text and PIN pad
 * data.
 */
using Jalvania.AddIn.Tender.Common;

namespace Jalvania.AddIn.Tender.CreditCard
{
    public interface IDebitCardTenderInfo : IPaymentInfo
    {
        decimal CashbackAmount{ get; }

        string TrackData { get; }

        IPinpadDeviceData PinpadData { get; }

    }
}
