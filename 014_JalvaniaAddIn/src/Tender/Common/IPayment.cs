namespace Jalvania.AddIn.Tender.Common
{
    /// <summary>
    /// Common interface for all transactions
    /// </summary>
	public interface IPayment
	{
        /// <summary>
        /// The amount that is included in the currency specific to the current store
        /// </summary>
        decimal LocalAmount { get; }

        /// <summary>
        /// The payment method of this transaction
        /// </summary>
        IPaymentMethod PaymentMethod { get; }

	}
}
