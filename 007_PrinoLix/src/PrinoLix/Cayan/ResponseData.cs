namespace PrinoLix.Cayan
{
    /// <summary>
    /// Response Data
    /// </summary>
    public class ResponseData
    {
        /// <summary>
        /// ApprovalStatus
        /// </summary>
        public string ApprovalStatus { get; set; }
        /// <summary>
        /// ErrorMessage
        /// </summary>
        public string ErrorMessage { get; set; }
        /// <summary>
        /// ResponseMessage
        /// </summary>
        public string ResponseMessage { get; set; }
        /// <summary>
        /// Token
        /// </summary>
        public string Token { get; set; }
        /// <summary>
        /// AuthorizationCode
        /// </summary>
        public string AuthorizationCode { get; set; }
        /// <summary>
        /// AmountApproved
        /// </summary>
        public string AmountApproved { get; set; }
        /// <summary>
        /// AvsResponse
        /// </summary>
        public string AvsResponse { get; set; }
        /// <summary>
        /// Cardholder
        /// </summary>
        public string Cardholder { get; set; }
        /// <summary>
        /// AccountNumber
        /// </summary>
        public string AccountNumber { get; set; }
        /// <summary>
        /// PaymentType
        /// </summary>
        public string PaymentType { get; set; }
        /// <summary>
        /// CvResponse
        /// </summary>
        public string CvResponse { get; set; }
        /// <summary>
        /// EntryMethod
        /// </summary>
        public string EntryMethod { get; set; }
        /// <summary>
        /// ExtraData
        /// </summary>
        public string ExtraData { get; set; }
        /// <summary>
        /// InvoiceNumber
        /// </summary>
        public string InvoiceNumber { get; set; }
        /// <summary>
        /// TransactionDate
        /// </summary>
        public string TransactionDate { get; set; }
        /// <summary>
        /// TransactionType
        /// </summary>
        public string TransactionType { get; set; }
        /// <summary>
        /// ResponseType
        /// </summary>
        public string ResponseType { get; set; }
        /// <summary>
        /// SignatureData
        /// </summary>
        public string SignatureData { get; set; }
        /// <summary>
        /// AdditionalParameters
        /// </summary>
        public string AdditionalParameters { get; set; }
        /// <summary>
        /// TransportKey
        /// </summary>
        public string TransportKey { get; set; }
        /// <summary>
        /// ValidationKey_Req
        /// </summary>
        public string ValidationKey_Req { get; set; }
        /// <summary>
        /// ValidationKey_Res
        /// </summary>
        public string ValidationKey_Res { get; set; }
        /// <summary>
        /// RemainingCardBalance
        /// </summary>
        public string RemainingCardBalance { get; set; }
        /// <summary>
        /// DiscountTotal
        /// </summary>
        public string DiscountTotal { get; set; }
        /// <summary>
        /// CardNumber
        /// </summary>
        public string CardNumber { get; set; }
        /// <summary>
        /// CardType
        /// </summary>
        public string CardType { get; set; }
        /// <summary>
        /// UserTip
        /// </summary>
        public string UserTip { get; set; }
        /// <summary>
        /// Cashback
        /// </summary>
        public string Cashback { get; set; }
        /// <summary>
        /// Donation
        /// </summary>
        public string Donation { get; set; }
        /// <summary>
        /// Surcharge
        /// </summary>
        public string Surcharge { get; set; }
        /// <summary>
        /// BatchAmount
        /// </summary>
        public string BatchAmount { get; set; }
        /// <summary>
        /// BatchStatus
        /// </summary>
        public string BatchStatus { get; set; }
        /// <summary>
        /// TransactionCount
        /// </summary>
        public string TransactionCount { get; set; }
        /// <summary>
        /// RefID
        /// </summary>
        public string RefID { get; set; }
        /// <summary>
        /// ExpDate
        /// </summary>
        public string ExpDate { get; set; }
        /// <summary>
        /// TransactionID
        /// </summary>
        public string TransactionID { get; set; }
        /// <summary>
        /// Address
        /// </summary>
        public string Address { get; set; }
        /// <summary>
        /// ZipCode
        /// </summary>
        public string ZipCode { get; set; }
        /// <summary>
        /// CurrentScreen
        /// </summary>
        public string CurrentScreen { get; set; }
        /// <summary>
        /// SerialNumber
        /// </summary>
        public string SerialNumber { get; set; }
        /// <summary>
        /// ApplicationVersion
        /// </summary>
        public string ApplicationVersion { get; set; }
        /// <summary>
        /// OSVersion
        /// </summary>
        public string OSVersion { get; set; }
        /// <summary>
        /// MiscMessage
        /// </summary>
        public string MiscMessage { get; set; }
        /// <summary>
        /// LifePointsBalance
        /// </summary>
        public string LifePointsBalance { get; set; }
        /// <summary>
        /// PointsBalance
        /// </summary>
        public string PointsBalance { get; set; }
    }
}
