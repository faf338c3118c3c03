using Jalvania.AddIn.Tender.CreditCard;

namespace Jalvania.AddIn.Tender.Check
{
    /// <summary>
    /// Result of a check authorization. The swipe fields are null until a check is read.
    /// </summary>
    public  interface ICheckResponse
    {
        #region Swipe Data Fields

        // Default value = null
        string ABANumber
        {
            get;
        }

        // Default value = null
        string AccountNumber
        {
            get;
        }

        // Default value = null
        string CheckNumber
        {
            get;
        }

        // Default value = null
        string CheckType
        {
            get;
        }

        // Default value = null
        string DriverLicense
        {
            get;
        }

        // Default value = null
        string StateCode
        {
            get;
        }

        // Default value = null
        string TrackData
        {
            get;
        }
        #endregion //Swipe Data Fields

        bool AuthrizationResult
        {
            get;
        }

        string RefNum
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

        string CurrencyCode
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

        string ReceiptText
        {
            get;
        }

        /// <summary>
        /// for void and adjustment use only, 
        /// zero for authorization
        /// </summary>
        decimal SettleAmount
        {
            get;
        }

 
    }
}
