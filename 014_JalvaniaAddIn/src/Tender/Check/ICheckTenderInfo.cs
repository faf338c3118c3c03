using Jalvania.AddIn.Tender.CreditCard;
using Jalvania.AddIn.Tender.Common;

namespace Jalvania.AddIn.Tender.Check
{
    /// <summary>
    /// Check-specific tender data added to the common payment info.
    /// </summary>
    public interface ICheckTenderInfo : IPaymentInfo
    {
        /// <summary>
        /// The account information
        /// </summary>
        string AccountInfo { get; }

        /// <summary>
        /// The number of the check
        /// </summary>
        string CheckNumber { get; }

        /// <summary>
        /// The type of the check
        /// </summary>
        string CheckType { get; }

        /// <summary>
        /// The drivers license number of the person presenting the check
        /// </summary>
        string DriverLicense { get; }

        /// <summary>
        /// The state code (US state code) of the person presenting the check
        /// </summary>
        string StateCode { get; }

        /// <summary>
        /// The recorded data when checks are swiped
        /// </summary>
        string TrackData { get; }

    }
}
