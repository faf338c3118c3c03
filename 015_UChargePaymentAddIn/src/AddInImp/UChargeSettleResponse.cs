/*
 * Holds the outcome of a settlement as an ISettleResponse, with every field set by the caller
 * after construction through plain auto-properties.
 */
using Jalvania.AddIn.Tender.CreditCard;
using Jalvania.AddIn.Tender;

namespace UChargePaymentAddIn.AddInImp
{
    class UChargeSettleResponse : ISettleResponse
    {
        public UChargeSettleResponse()
        {
            RefNum = string.Empty;
            ApprovalCode = string.Empty;
            ErrorReason = string.Empty;
            RequestMessage = string.Empty;
            ResponseMessage = string.Empty;
            SettledAmount = 0;
            // Defaults to SettleFailed, so a response returned without being filled in reads as a
            // failed settlement with empty strings rather than nulls.
            SettleStatus = SettleStatus.SettleFailed;
        }

        #region ISettleResponse 成员

        public string RefNum { get; set; }

        public string ApprovalCode { get; set; }

        public string ErrorReason { get; set; }

        public string RequestMessage { get; set; }

        public string ResponseMessage { get; set; }

        public decimal SettledAmount { get; set; }

        public SettleStatus SettleStatus { get; set; }

        #endregion
    }
}
