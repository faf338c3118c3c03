namespace Jalvania.AddIn.Tender.CreditCard
{
    /// <summary>
    /// Card authorization result. It adds status, card type, holder and expiry to the common auth
    /// response.
    /// </summary>
    public interface ICCResponse : IAuthResponse
    {

        #region Response Codes

        /// <summary>
        /// enum value
        /// The success indicator of the transaction.
        /// </summary>
        AuthStatus AuthorizationStatus
        {
            get;
        }

        /// <summary>
        /// The success indicator of the transaction.
        /// </summary>
        bool AuthrizationResult
        {
            get;
        }

        string CardType
        {
            get;
        }

        string CardMember
        {
            get;
        }

        string ExpDate
        {
            get;
        }

        #endregion //Response Codes

    }
}
