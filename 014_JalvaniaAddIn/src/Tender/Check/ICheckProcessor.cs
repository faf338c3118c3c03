using System;

using Jalvania.AddIn.Tender.CreditCard;

namespace Jalvania.AddIn.Tender.Check
{
    /// <summary>
    /// Interface for processing payment transactions
    /// device must be provided for reading the track data
    /// </summary>
    public interface ICheckProcessor
	{
        /// <summary>
        /// Reports whether the add-in drives the hardware itself instead of the host.
        /// </summary>
        bool DirectDeviceControl { get; }

        /// <summary>
        /// Gets the max number of transactions 
        /// preauthorizations should be settled
        /// </summary>
        /// <returns>The number of transactions that the batch should contain</returns>
        int GetBatchSize();

        /// <summary>
        /// Given the amount to charge, this method charges the payment method
        /// </summary>
        /// <param name="amount">The amount to charge</param>
        /// <returns>A code or object enumerating the result of this method call</returns>
        ICheckResponse Authorize(decimal amount);

        /// <summary>
        /// This method passes a settlement request down to the billing provider and returns the result
        /// </summary>
        /// <param name="settleRequest">The settlement request</param>
        /// <returns>The response from the card processor helper object</returns>
        ISettleResponse Settle(ISettleRequest settleRequest);

        /// <summary>
        /// Gets the remote transaction id of preauthorization
        /// </summary>
        Guid ProcessorGuid { get; }
    }
}
