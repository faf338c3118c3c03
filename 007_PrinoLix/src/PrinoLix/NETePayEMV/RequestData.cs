/*
 * Holds the values for one request as a flat set of string properties that other code fills in and
 * reads, with no methods, checks or further state.
 */
namespace PrinoLix.NETePayEMV
{
    /// <summary>
    /// Every member is a public auto-property, so a new instance starts with each value null, and
    /// any holder may change any value at any time; nothing here links fields together or requires
    /// an order of assignment.
    /// </summary>
    public class RequestData
    {
        /// <summary>
        /// HostName and IpPort are stored exactly as given; nothing here parses or checks them, so
        /// an empty or malformed value passes through unchanged to whatever reads it.
        /// </summary>
        public string HostName
        {
            get;
            set;
        }

        public string IpPort
        {
            get;
            set;
        }

        public string MerchantID
        {
            get;
            set;
        }

        public string TerminalID
        {
            get;
            set;
        }

        public string OperatorID
        {
            get;
            set;
        }

        public string UserTrace
        {
            get;
            set;
        }

        public string TranCode
        {
            get;
            set;
        }

        public string SecureDevice
        {
            get;
            set;
        }

        public string ComPort
        {
            get;
            set;
        }

        public string AcctNo
        {
            get;
            set;
        }

        public string InvoiceNo
        {
            get;
            set;
        }

        /// <summary>
        /// Amount, like Gratuity, CashBack and the batch totals below, is text rather than a
        /// number, so its format (for example "10.00" versus "10") is whatever the setter supplies,
        /// and no arithmetic or rounding happens here.
        /// </summary>
        public string Amount
        {
            get;
            set;
        }

        public string GratuityPrompt
        {
            get;
            set;
        }

        public string CashBackPrompt
        {
            get;
            set;
        }

        public string LaneID
        {
            get;
            set;
        }

        public string SequenceNo
        {
            get;
            set;
        }

        public string RecordNo
        {
            get;
            set;
        }

        public string Memo
        {
            get;
            set;
        }

        public string Frequency
        {
            get;
            set;
        }

        public string TranType
        {
            get;
            set;
        }

        public string CardType
        {
            get;
            set;
        }

        public string RefNo
        {
            get;
            set;
        }

        public string Gratuity
        {
            get;
            set;
        }

        public string CashBack
        {
            get;
            set;
        }

        public string AuthCode
        {
            get;
            set;
        }

        public string AcqRefData
        {
            get;
            set;
        }

        public string ProcessData
        {
            get;
            set;
        }

        public string BatchNo
        {
            get;
            set;
        }

        /// <summary>
        /// The counts from here on are strings as well; a value such as "3" is never converted, so
        /// a non-numeric count raises no error in this class.
        /// </summary>
        public string BatchItemCount
        {
            get;
            set;
        }

        public string NetBatchTotal
        {
            get;
            set;
        }

        public string CreditPurchaseCount
        {
            get;
            set;
        }

        public string CreditPurchaseAmount
        {
            get;
            set;
        }

        public string CreditReturnCount
        {
            get;
            set;
        }

        public string CreditReturnAmount
        {
            get;
            set;
        }

        public string DebitPurchaseCount
        {
            get;
            set;
        }

        public string DebitPurchaseAmount
        {
            get;
            set;
        }

        public string DebitReturnCount
        {
            get;
            set;
        }

        public string DebitReturnAmount
        {
            get;
            set;
        }
    }
}
