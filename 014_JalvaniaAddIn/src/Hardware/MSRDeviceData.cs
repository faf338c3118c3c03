/*
 * Internal settable holder that MSRParser returns as IMSRDeviceData. MSRParser never sets Track3,
 * so it stays null.
 */
using Jalvania.AddIn.Tender.CreditCard;

namespace Jalvania.AddIn.Hardware
{
    internal class MSRDeviceData : IMSRDeviceData
    {
        #region IMSRDeviceData Members

        public string Track1 { get; set; }

        public string Track2 { get; set; }

        public string Track3 { get; set; }

        public string CardNumber { get; set; }

        public string ExpDate { get; set; }

        public string MemberName { get; set; }

        #endregion


    }
}
