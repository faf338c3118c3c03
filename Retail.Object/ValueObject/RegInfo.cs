/*
 * Holds one installation's registration: its product and certify keys, period, key status and
 * licence kind, plus the business and agent contact details.
 */
using System;
using static POPsAuthService.Models.POPsGenerateKeyData;

namespace Retail.Object.ValueObject
{
    /// <summary>
    /// Registration of this installation as the licence check reads it back.
    /// </summary>
    public class RegInfo
    {
        public string Product_Key { get; set; }
        public string BusinessPhone { get; set; }
        public string BusinessName { get; set; }
        public string Certify_Key { get; set; }
        public int Period { get; set; }
        public KeyStatus Type { get; set; }
        public LicenseForEnum LicenseFor { get; set; }
        public LicenseTypeEnum LicenseType { get; set; }
        /// <summary>
        /// The installation date is kept as text, while the demo expiry is a nullable DateTime that
        /// can be absent.
        /// </summary>
        public string InstallionDate { get; set; }
        public DateTime? DemoExpiry { get; set; }
        public bool IsGenericAPIActivated { get; set; }

        public string Street { get; set; }
        public string City { get; set; }
        public string State { get; set; }
        public string Zipcode { get; set; }
        public string Country { get; set; }
        public string ContactPhone { get; set; }
        public string Email { get; set; }
        public string Agent { get; set; }
        public string AgentName { get; set; }
        public string AgentPhone { get; set; }
        public string AgentEmail { get; set; }

        /// <summary>
        /// IsBeta is computed on each read, so it always follows LicenseType and has no setter.
        /// </summary>
        public bool IsBeta
        {
            get { return LicenseType == LicenseTypeEnum.Beta; }
        }
    }
}
