using Jalvania.AddIn.Tender.CreditCard;

namespace Jalvania.AddIn.Tender.Common
{
    /// <summary>
    /// This interface id defined as a general payment method interface and 
    /// can be used by any kind of payment method provider
    /// It must be implemented as a managed Add-In 
    /// </summary>
    public interface IPaymentMethod
	{
        /// <summary>
        /// Identity and behaviour flags read by the host when offering and applying this tender.
        /// </summary>
        string Name { get; }
        string Description { get; }
        PaymentType Type { get; }

        string Id { get; }
        /// <summary>
        /// Determines witether this paymentmethod is active or no
        /// </summary>
        bool IsActive { get; }

        #region Flags

        /// <summary>
        /// Determains wether the sum of tender values can be greater than the
        /// receipt total or not
        /// Default value = false
        /// </summary>
        bool AllowOverTendering { get; }

        /// <summary>
        /// Determains if this payment method allows multiple instances in the
        /// same receipt or not
        /// </summary>
        bool AllowMultiTendering { get; }
        
        /// <summary>
        /// Determain if this paymentMethod needs authorization by a processor
        /// </summary>
        bool AuthorizationRequired { get; }

        /// <summary>
        /// Determains wether the cash drawer should be opend when the transaction
        /// approved or not.
        /// Default value = false
        /// In most cases it should be true if the PaymentType is cash and false otherwise,
        /// but the AddInDeveloper can set anything...
        /// </summary>
        bool OpenCashDrawer { get; }

        #endregion // Flags

        /// <summary>
        /// Gets the MaximumAmount allowed for a single instance of this payment method
        /// to be tendered in the receipt
        /// </summary>
        decimal MaximumAmount { get; }

        #region Methods
        /// <summary>
        /// Makes the payment
        /// </summary>
        /// <param name="Amount"></param>
        /// <returns></returns>
        IPayment MakePayment(decimal Amount);

        /// <summary>
        /// Recalls payment
        /// </summary>
        /// <param name="paymentID"></param>
        /// <returns></returns>
        IPayment RecallPayment(int paymentID);

        /// <summary>
        /// Free-form information about the add-in itself.
        /// </summary>
        string AddInInfo { get; }
        #endregion //  Methods
    }
}
