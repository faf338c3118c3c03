namespace PrinoLix.Elavon
{
    /// <summary>
    /// All values are strings and are sent exactly as given, so formatting, such as amounts or the
    /// MMYY expiry, is the caller's job. GetXML reads only the fields relevant to TranType.
    /// </summary>
    public class RequestData
    {
        /// <summary>
        /// The transaction type code
        /// </summary>
        public string TranType { get; set; }
        /// <summary>
        /// Merchant ID
        /// </summary>
        public string MerchantID { get; set; }
        /// <summary>
        /// User ID
        /// </summary>
        public string UserID { get; set; }
        /// <summary>
        /// PIN
        /// </summary>
        public string PIN { get; set; }
        /// <summary>
        /// Local IP
        /// </summary>
        public string IP { get; set; }
        /// <summary>
        /// Endpoint URL for certification, staging, or production
        /// </summary>
        public string ApiUrl { get; set; }
        /// <summary>
        /// Card Present flag. True if card present, False otherwise
        /// </summary>
        public string CardPresent { get; set; }
        /// <summary>
        /// The charge amount
        /// </summary>
        public string Amount { get; set; }
        /// <summary>
        /// Server ID
        /// </summary>
        public string Server { get; set; }
        /// <summary>
        /// First name
        /// </summary>
        public string FirstName { get; set; }
        /// <summary>
        /// Last name
        /// </summary>
        public string LastName { get; set; }
        /// <summary>
        /// Magnetic stripe including start and end characters, sentinels, and longitudinal redundancy check (LRC)
        /// </summary>
        public string Track2Data { get; set; }
        /// <summary>
        /// account number
        /// </summary>
        public string CardNumber { get; set; }
        /// <summary>
        /// The expiration date
        /// </summary>
        public string ExpDate { get; set; }
        /// <summary>
        /// (9-Security code is not supplied intentionally 1-SC is present)
        /// </summary>
        public string CVVIndicator { get; set; }
        /// <summary>
        /// 3-4 digit Security code on back of the card
        /// </summary>
        public string CVV2CVC2 { get; set; }
        /// <summary>
        /// The gratuity amount
        /// </summary>
        public string Gratuity { get; set; }
        /// <summary>
        /// Street address
        /// </summary>
        public string Street { get; set; }
        /// <summary>
        /// Zipcode
        /// </summary>
        public string Zipcode { get; set; }
        /// <summary>
        /// Shift
        /// </summary>
        public string Shift { get; set; }
        /// <summary>
        /// Invoice ID, the max. length is 25.Unique identifier shared with the merchant acquirer for the business transaction
        /// </summary>
        public string InvoiceNumber { get; set; }
        /// <summary>
        /// Value returned in the response of a previous ccsale or other sales transaction.
        /// </summary>
        public string TransactionID { get; set; }
    }
}
