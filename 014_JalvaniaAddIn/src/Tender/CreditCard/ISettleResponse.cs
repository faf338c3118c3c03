/*
 * Result of a settlement call: the reference and approval codes, error and raw messages, the
 * settled amount and a SettleStatus.
 */
namespace Jalvania.AddIn.Tender.CreditCard
{
    public interface ISettleResponse
    {

        string RefNum
        {
            get;
        }

        #region Response Codes

        string ApprovalCode
        {
            get;
        }

        string ErrorReason
        {
            get;
        }

        string RequestMessage
        {
            get;
        }

        string ResponseMessage
        {
            get;
        }

        /// <summary>
        /// Zero allowed for auth response
        /// </summary>
        decimal SettledAmount
        {
            get;
        }

        /// <summary>
        /// The property shares its name with its enum type. SettleStatus has aliases, so Success
        /// and SettlementSucceeded compare equal to Settled, and SettleFailed equal to Failed.
        /// </summary>
        SettleStatus SettleStatus
        {
            get;
        }

        #endregion //Response Codes
    }
}
