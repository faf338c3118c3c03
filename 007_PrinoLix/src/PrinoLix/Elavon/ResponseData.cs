using System.Linq;

namespace PrinoLix.Elavon
{
    /// <summary>
    /// Every field is a string copied verbatim from the reply, or null when the element is absent.
    /// ErrorCode is also set locally to POS998 or POS999 when the send is refused.
    /// </summary>
    public class ResponseData
    {
        /// <summary>
        /// Error Code
        /// </summary>
        public string ErrorCode { get; set; }
        /// <summary>
        /// Error Name
        /// </summary>
        public string ErrorName { get; set; }
        /// <summary>
        /// Error Message
        /// </summary>
        public string ErrorMessage { get; set; }
        /// <summary>
        /// Approval Code
        /// </summary>
        public string ApprovalCode { get; set; }
        /// <summary>
        /// Brand Indicator
        /// </summary>
        public string ShortDesc { get; set; }
        /// <summary>
        /// CVV2 response
        /// </summary>
        public string CVV2 { get; set; }
        /// <summary>
        /// Ex. MMYY
        /// </summary>
        public string ExpDate { get; set; }
        /// <summary>
        /// Server ID
        /// </summary>
        public string Server { get; set; }
        /// <summary>
        /// Account Balance. The reward balance minus the redeemed amount. This could be a dollar value or a point value.
        /// </summary>
        public string AccountBalance { get; set; }
        /// <summary>
        /// Either approval or decline.
        /// </summary>
        public string ResultMessage { get; set; }
        /// <summary>
        /// Debit, Credit or Prepaid
        /// </summary>
        public string CardType { get; set; }
        /// <summary>
        /// The amount approved for the tip
        /// </summary>
        public string TipAmount { get; set; }
        /// <summary>
        /// Base is the amount approved for the sale (with no tip, surcharge)
        /// </summary>
        public string BaseAmount { get; set; }
        /// <summary>
        /// amount request
        /// </summary>
        public string ApprovedAmount { get; set; }
        /// <summary>
        /// 0=Approved, others decline
        /// </summary>
        public string ResultCode { get; set; }
        /// <summary>
        /// Unique transaction ID
        /// </summary>
        public string TransactionID { get; set; }
        /// <summary>
        /// The card number returned by the gateway
        /// </summary>
        public string CardNumber { get; set; }
        /// <summary>
        /// The time of transaction
        /// </summary>
        public string TranTime { get; set; }
        /// <summary>
        /// AVS response from CardHolder Authentication System. Ex “Y”
        /// </summary>
        public string AVSResponse { get; set; }
        /// <summary>
        /// The total count of traditional card transactions in the batch.
        /// </summary>
        public string BatchMainCount { get; set; }
        /// <summary>
        /// The total amount of the non-gift card transactions.
        /// </summary>
        public string BatchMainAmount { get; set; }
        /// <summary>
        /// The count of gift transactions in the batch.
        /// </summary>
        public string GiftCount { get; set; }
        /// <summary>
        /// The total amount of the gift transactions.
        /// </summary>
        public string GiftAmount { get; set; }
    }
}
