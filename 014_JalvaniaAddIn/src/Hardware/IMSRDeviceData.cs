/*
 * Read-only view of one parsed swipe: the raw track strings, plus the card number, expiry and
 * holder name taken from them.
 */
using Jalvania.AddIn.Tender.CreditCard;

namespace Jalvania.AddIn.Hardware
{
    public interface IMSRDeviceData
    {
        string Track1 { get; }

        string Track2 { get; }

        string Track3 { get; }

        string CardNumber { get; }

        string ExpDate { get; }

        string MemberName { get; }
    }
}
