using System;

namespace PrinoLix.Cayan
{
    /// <summary>
    /// Request Data
    /// </summary>
    public class RequestData
    {
        /// <summary>
        /// TransactionType(Sale , AdjustTip , Return , Void , GiftBalance , PointsBalance )
        /// </summary>
        public string TransactionType { get; set; }
        /// <summary>
        /// TenderType(CreditCard , DebitCard , GiftCard ,PointsCard)
        /// </summary>
        public string TenderType { get; set; }
        /// <summary>
        /// MerchantName
        /// </summary>
        public string MerchantName { get; set; }
        /// <summary>
        /// MerchantSiteID
        /// </summary>
        public string MerchantSiteID { get; set; }
        /// <summary>
        /// MerchantKey
        /// </summary>
        public string MerchantKey { get; set; }
        /// <summary>
        /// DBA
        /// </summary>
        public string Dba { get; set; }
        /// <summary>
        /// IP
        /// </summary>
        public string IP { get; set; }
        /// <summary>
        /// Port
        /// </summary>
        public string Port { get; set; }
        /// <summary>
        /// Timeout
        /// </summary>
        public string Timeout { get; set; }
        /// <summary>
        /// ClerkID
        /// </summary>
        public string ClerkId { get; set; }
        /// <summary>
        /// SoftwareName
        /// </summary>
        public string SoftwareName { get; set; }
        /// <summary>
        /// SoftwareVersion
        /// </summary>
        public string SoftwareVersion { get; set; }
        /// <summary>
        /// RegisterNumber
        /// </summary>
        public string RegisterNumber { get; set; }
        /// <summary>
        /// Amount
        /// </summary>
        public string Amount { get; set; }
        /// <summary>
        /// TransactionID
        /// </summary>
        public string TransactionId { get; set; }
        /// <summary>
        /// OrderNumber
        /// </summary>
        public string OrderNumber { get; set; }
        /// <summary>
        /// InvoiceNumber
        /// </summary>
        public string InvoiceNumber { get; set; }
        /// <summary>
        /// EntryMethod
        /// </summary>
        public string EntryMethod { get; set; }
        /// <summary>
        /// AddressLine1
        /// </summary>
        public string AddressLine1 { get; set; }
        /// <summary>
        /// Zip
        /// </summary>
        public string Zip { get; set; }
        /// <summary>
        /// CardholderName
        /// </summary>
        public string Cardholder { get; set; }
        /// <summary>
        /// ForceDuplicateTransaction
        /// </summary>
        public bool ForceDuplicate { get; set; }
        /// <summary>
        /// CardNumber
        /// </summary>
        public string CardNumber { get; set; }
        /// <summary>
        /// TransportKey
        /// </summary>
        public bool TransportKey { get; set; }
        /// <summary>
        /// ClientID
        /// </summary>
        public string ClientID { get; set; }
        /// <summary>
        /// Corporate Purchasing Customer Code
        /// </summary>
        public string CustomerCode { get; set; }
        /// <summary>
        /// Corporate Purchasing PO Number
        /// </summary>
        public string PoNumber { get; set; }
        /// <summary>
        /// Corporate Purchasing Tax Amount
        /// </summary>
        public decimal TaxAmount { get; set; }
        /// <summary>
        /// Token
        /// </summary>
        public string Token { get; set; }
    }
}
