/*
 * Carries parsed response values back to the caller as plain properties; the parser fills a
 * different subset depending on response code, transaction type and card type, and leaves the rest
 * null.
 */
namespace PrinoLix.FirstData
{
    public class ResponseData
    {
        public string StatusCode { get; set; }
        public string ReturnCode { get; set; }
        public string RespCode { get; set; }
        /// <summary>
        /// Holds DiscProcCode, AmExPOSData or BanknetData depending on card type.
        /// </summary>
        public string RecordNo { get; set; }
        public string TransID { get; set; }
        public string RefNum { get; set; }
        public string AuthID { get; set; }
        public string ACI { get; set; }
        public string TrnmsnDateTime { get; set; }
        /// <summary>
        /// Formatted text in major units, such as "123.45", not the raw value from the XML.
        /// </summary>
        public string TxnAmt { get; set; }
        public string OrderNum { get; set; }
        public string TxnCrncy { get; set; }
        public string SourceReasonCode { get; set; }
        public string CardLevelResult { get; set; }
        public string POSEntryMode { get; set; }
        public string TranType { get; set; }
        public string AddtlRespData { get; set; }
        public string ErrorData { get; set; }
        public string AddAmt { get; set; }
        public string STAN { get; set; }
        public string DiscRespCode { get; set; }
        public string DiscPOSData { get; set; }
        public string DiscTransQualifier { get; set; }
        public string DiscNRID { get; set; }
        public string ApprovedDate { get; set; }
        public string TenderType { get; set; }
        public bool IsVoiceApprove { get; set; }       
    }
}
