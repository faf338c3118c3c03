/*
 * Credit tender line: the shared payment fields, plus the swipe text and captured signature data.
 */
using Jalvania.AddIn.Tender.Common;

namespace Jalvania.AddIn.Tender.CreditCard
{
    public interface ICreditCardTenderInfo : IPaymentInfo
    {
        string TrackData { get; }

        ISignatureDeviceData SignaturePadData { get; }

    }
}
