/*
 * Result of a voucher or gift card operation: reference, approval and account data, the authorized
 * amount and remaining balance, currency, CVV and error codes, raw request and response messages,
 * and a swipe flag.
 */
using System.Collections.Generic;

namespace Jalvania.AddIn.Tender.Voucher
{
    public interface IVoucherResponse
    {
        string RefNum
        {
            get;
        }
        string AccountData
        {
            get;
        }

        string ApprovedTransDateTime
        {
            get;
        }

        string ApprovalCode
        {
            get;
        }

        decimal AuthorizedAmount
        {
            get;
        }

        /// <summary>
        /// Pairs with AuthorizedAmount in the same way as the authAmount and remainingBalance out
        /// parameters of IVoucherProcessor.Authorize.
        /// </summary>
        decimal RemainingBalance
        {
            get;
        }

        string CurrencyCode
        {
            get;
        }

        /// <summary>
        /// A dictionary of data to be returned
        /// </summary>
        IDictionary<string, object> CustomData
        {
            // The contract sets no rule on the keys or value types, so readers must check both
            // before casting.
            get;
        }

        string CvvResultCode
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

        bool Swiped
        {
            get;
        }


    }
}
