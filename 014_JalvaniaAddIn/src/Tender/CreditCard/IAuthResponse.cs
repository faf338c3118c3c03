using System.Collections.Generic;

using Jalvania.AddIn.Tender.Common;

namespace Jalvania.AddIn.Tender.CreditCard
{
    /// <summary>
    /// Response for a preauthorization (probably also normal authorization) request
    /// containing all neccessary data
    /// </summary>
    public interface IAuthResponse
    {
        /// <summary>
        /// The same response is passed back to Void and collected into settlement requests, so
        /// RefNum must identify the transaction.
        /// </summary>
        string RefNum
        {
            get;
        }

        string ActionCode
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

        string AvsResultCode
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

        /// <summary>
        /// for settle
        /// </summary>
        decimal SettleAmount
        {
            get;
        }

        bool Swiped
        {
            get;
        }
    }
}
