namespace PrinoLix.PAX
{
    /// <summary>
    /// Result of one terminal request. Every member is a string, so an element missing from the
    /// reply stays null and must be checked before use, and numeric values must be parsed by the
    /// caller.
    /// </summary>
    public class ResponseData
    {
        /// <summary>
        /// Get value associated with the ReturnCode element.
        /// </summary>
        public string ReturnCode { get; set; }

        /// <summary>
        /// Get value associated with the ReturnMsg element.
        /// </summary>
        public string ReturnMsg { get; set; }

        /// <summary>
        /// Get value associated with the AddlRespData element.
        /// </summary>
        public string AddtlRespData { get; set; }

        /// <summary>
        /// Get value associated with the ResultCode element.
        /// </summary>
        public string ResultCode { get; set; }

        /// <summary>
        /// Get value associated with the ResultTxt element.
        /// </summary>
        public string ResultTxt { get; set; }

        /// <summary>
        /// Get value associated with the Timestamp element.
        /// </summary>
        public string Timestamp { get; set; }

        /// <summary>
        /// Get value associated with the RefNum element.
        /// </summary>
        public string RefNum { get; set; }

        /// <summary>
        /// Get value associated with the ApprovedAmount element.
        /// </summary>
        public string ApprovedAmount { get; set; }

        /// <summary>
        /// Get value associated with the HostCode element.
        /// </summary>
        public string HostCode { get; set; }

        /// <summary>
        /// Get value associated with the HostResponse element.
        /// </summary>
        public string HostResponse { get; set; }

        /// <summary>
        /// Get value associated with the ExtData element.
        /// </summary>
        public string ExtData { get; set; }

        /// <summary>
        /// Get value associated with the CardType element.
        /// </summary>
        public string CardType { get; set; }

        /// <summary>
        /// Get value associated with the AuthCode element.
        /// </summary>
        public string AuthCode { get; set; }

        /// <summary>
        /// Get value associated with the AvsResponse element.
        /// </summary>
        public string AvsResponse { get; set; }

        /// <summary>
        /// Get value associated with the BogusAccountNum element.
        /// </summary>
        public string BogusAccountNum { get; set; }

        /// <summary>
        /// Get value associated with the CvResponse element.
        /// </summary>
        public string CvResponse { get; set; }

        /// <summary>
        /// Get value associated with the ExtraBalance element.
        /// </summary>
        public string ExtraBalance { get; set; }

        /// <summary>
        /// Get value associated with the Message element.
        /// </summary>
        public string Message { get; set; }

        /// <summary>
        /// Get value associated with the RawResponse element.
        /// </summary>
        public string RawResponse { get; set; }

        /// <summary>
        /// Get value associated with the RemainingBalance element.
        /// </summary>
        public string RemainingBalance { get; set; }

        /// <summary>
        /// Get value associated with the RequestedAmount element.
        /// </summary>
        public string RequestedAmount { get; set; }

        /// <summary>
        /// Get value associated with the EntryMethod element.
        /// </summary>
        public string EntryMethod { get; set; }

        /// <summary>
        /// Get value associated with the CardPresent element.
        /// </summary>
        public string CardPresent { get; set; }

        /// <summary>
        /// Get value associated with the NameOnCard element.
        /// </summary>
        public string NameOnCard { get; set; }

        /// <summary>
        /// Get value associated with the AmountDue element.
        /// </summary>
        public string AmountDue { get; set; }

        /// <summary>
        /// Get value associated with the TipAmount element.
        /// </summary>
        public string TipAmount { get; set; }

        /// <summary>
        /// Get value associated with the CashBackAmout element.
        /// </summary>
        public string CashBackAmout { get; set; }

        /// <summary>
        /// Get value associated with the MerchantFee element.
        /// </summary>
        public string MerchantFee { get; set; }

        /// <summary>
        /// Get value associated with the TaxAmount element.
        /// </summary>
        public string TaxAmount { get; set; }

        /// <summary>
        /// Get value associated with the ExpDate element.
        /// </summary>
        public string ExpDate { get; set; }

        /// <summary>
        /// Get value associated with the ECRRefNum element.
        /// </summary>
        public string ECRRefNum { get; set; }

        /// <summary>
        /// Get value associated with the SignStatusNum element.
        /// </summary>
        public string SignStatusNum { get; set; }
        
        /// <summary>
        /// Get value associated with the TC element.
        /// </summary>
        public string TC { get; set; }

        /// <summary>
        /// Get value associated with the TVR element.
        /// </summary>
        public string TVR { get; set; }

        /// <summary>
        /// Get value associated with the AID element.
        /// </summary>
        public string AID { get; set; }

        /// <summary>
        /// Get value associated with the TSI element.
        /// </summary>
        public string TSI { get; set; }

        /// <summary>
        /// Get value associated with the ATC element.
        /// </summary>
        public string ATC { get; set; }

        /// <summary>
        /// Get value associated with the APPLAB element.
        /// </summary>
        public string APPLAB { get; set; }

        /// <summary>
        /// Get value associated with the APPPN element.
        /// </summary>
        public string APPPN { get; set; }

        /// <summary>
        /// Get value associated with the CVM element.
        /// </summary>
        public string CVM { get; set; }

        /// <summary>
        /// Get value associated with the CARDBIN element.
        /// </summary>
        public string CARDBIN { get; set; }

        /// <summary>
        /// Get value associated with the IAD element.
        /// </summary>
        public string IAD { get; set; }

        /// <summary>
        /// Get value associated with the ARC element.
        /// </summary>
        public string ARC { get; set; }

        /// <summary>
        /// Get value associated with the Count element.
        /// </summary>
        public string CreditCount { get; set; }

        /// <summary>
        /// Get value associated with the Amount element.
        /// </summary>
        public string CreditAmount { get; set; }

        /// <summary>
        /// Get value associated with the Count element.
        /// </summary>
        public string DebitCount { get; set; }

        /// <summary>
        /// Get value associated with the Amount element.
        /// </summary>
        public string DebitAmount { get; set; }

        /// <summary>
        /// Get value associated with the Count element.
        /// </summary>
        public string EBTCount { get; set; }

        /// <summary>
        /// Get value associated with the Amount element.
        /// </summary>
        public string EBTAmount { get; set; }

        /// <summary>
        /// Get value associated with the Count element.
        /// </summary>
        public string GiftCount { get; set; }

        /// <summary>
        /// Get value associated with the Amount element.
        /// </summary>
        public string GiftAmount { get; set; }

        /// <summary>
        /// Get value associated with the Count element.
        /// </summary>
        public string LoyaltyCount { get; set; }

        /// <summary>
        /// Get value associated with the Amount element.
        /// </summary>
        public string LoyaltyAmount { get; set; }

        /// <summary>
        /// Get value associated with the Count element.
        /// </summary>
        public string CashCount { get; set; }

        /// <summary>
        /// Get value associated with the Amount element.
        /// </summary>
        public string CashAmount { get; set; }

        /// <summary>
        /// Get value associated with the Count element.
        /// </summary>
        public string CHECKCount { get; set; }

        /// <summary>
        /// Get value associated with the Amount element.
        /// </summary>
        public string CHECKAmount { get; set; }


        /// <summary>
        /// Get value associated with the TerminalID element.
        /// </summary>
        public string TerminalID { get; set; }

        /// <summary>
        /// Get value associated with the MerchantID element.
        /// </summary>
        public string MerchantID { get; set; }

        /// <summary>
        /// Get value associated with the HostTraceNum element.
        /// </summary>
        public string HostTraceNum { get; set; }

        /// <summary>
        /// Get value associated with the BatchNum element.
        /// </summary>
        public string BatchNum { get; set; }

    }
}
