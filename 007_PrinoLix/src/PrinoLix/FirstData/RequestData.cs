/*
 * Holds the input values for one card transaction as settable strings, plus an int Timeout and a
 * bool IsVoiceApprove; it has no logic, so any property stays null until the caller sets it.
 */
namespace PrinoLix.FirstData
{
    public class RequestData
    {
        public string ProjectID { get; set; }
        public string MerchantID { get; set; }
        public string TerminalID { get; set; }
        public string GroupID { get; set; }
        public string DatawireURL { get; set; }
        public string DatawireID { get; set; }
        public string VisaBID { get; set; }
        public string VisaAUAR { get; set; }
        public string AppName { get; set; }
        public string AppVersionNum { get; set; }
        public string TenderType { get; set; }
        /// <summary>
        /// The parser copies this to ResponseData.ApprovedDate for every transaction type except
        /// RETURN.
        /// </summary>
        public string LocalDateTime { get; set; }
        public string TrnmsnDateTime { get; set; }
        /// <summary>
        /// Copied into the response unchanged.
        /// </summary>
        public string STAN { get; set; }
        public string MerchCatCode { get; set; }
        public string POSEntryMode { get; set; }
        public string POSCondCode { get; set; }
        public string TermCatCode { get; set; }
        public string TermEntryCapablt { get; set; }
        public string Amount { get; set; }
        public string TxnCrncy { get; set; }
        public string TermLocInd { get; set; }
        public string CardCaptCap { get; set; }
        public string PartAuthrztnApprvlCapablt { get; set; }
        public string Track1Data { get; set; }
        public string Track2Data { get; set; }
        public string ExpDate { get; set; }
        /// <summary>
        /// The parser upper-cases this before comparing it with AUTHORIZATION, COMPLETION, RETURN
        /// and BALANCEINQUIRY, so any casing matches; it must not be null, since ToUpper is called
        /// on it.
        /// </summary>
        public string TranType { get; set; }
        /// <summary>
        /// Compared case-sensitively with Discover, Diners, JCB, Amex and MasterCard; any other
        /// value skips brand-specific parsing.
        /// </summary>
        public string CardType { get; set; }
        public string ACI { get; set; }
        public string ClientRef { get; set; }
        public int Timeout { get; set; }
        public string OrderNum { get; set; }
        public string EntryMethod { get; set; }
        public string CardNumber { get; set; }
        public string AddAmt { get; set; }
        public string AddAmtType { get; set; }
        public string AddAmtType2 { get; set; }
        public string Street { get; set; }
        public string Zipcode { get; set; }
        public bool IsVoiceApprove { get; set; }
        public string TaxAmtCapablt { get; set; }
        public string OrigTransID { get; set; }
        public string OrigAuthID { get; set; }
        public string OrigLocalDateTime { get; set; }
        public string OrigTranDateTime { get; set; }
        public string OrigSTAN { get; set; }
        public string OrigRespCode { get; set; }
        /// <summary>
        /// Brand-specific response fields are parsed only when this is null; any value, even an
        /// empty string, skips them.
        /// </summary>
        public string ReversalInd { get; set; }
        public string DiscProcCode { get; set; }
        public string DiscPOSEntry { get; set; }
        public string DiscRespCode { get; set; }
        public string DiscPOSData { get; set; }
        public string DiscTransQualifier { get; set; }
        public string DiscNRID { get; set; }
        public string AmExPOSData { get; set; }
        public string AmExTranID { get; set; }
        public string BanknetData { get; set; }
        public string CardLevelResult { get; set; }
        public string OrigRefNum { get; set; }
        public string OrigTranID { get; set; }
        /// <summary>
        /// Becomes the response ApprovedDate when TranType is RETURN.
        /// </summary>
        public string OrigApprovedDate { get; set; }

        
    }
}
