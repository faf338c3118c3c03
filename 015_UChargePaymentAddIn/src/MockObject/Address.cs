/*
 * Mock IAddress implementation whose properties are plain settable strings.
 */
using Jalvania.AddIn.Tender.CreditCard;

namespace UChargePaymentAddIn.MockObject
{
    class Address : IAddress
    {
        /// <summary>
        /// All seven properties start as string.Empty rather than null, so an address built here
        /// and only partly filled still returns a non-null string from every getter.
        /// </summary>
        public Address()
        {
            Address1 = string.Empty;
            Address2 = string.Empty;
            City = string.Empty;
            CountryIsoCode = string.Empty;
            Name = string.Empty;
            State = string.Empty;
            ZipCode = string.Empty;
        }

        #region Implementation of IAddress

        public string Address1 { get; set; }
        public string Address2 { get; set; }
        public string City { get; set; }
        public string CountryIsoCode { get; set; }
        public string Name { get; set; }
        public string State { get; set; }
        public string ZipCode { get; set; }

        #endregion
    }
}
