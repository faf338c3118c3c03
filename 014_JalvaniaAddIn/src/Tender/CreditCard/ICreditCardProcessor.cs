using System;

using  Jalvania.AddIn;
using  Jalvania.AddIn.Hardware;


namespace Jalvania.AddIn.Tender.CreditCard
{
    /// <summary>
    /// Interface for processing payment transactions
    /// device must be provided for reading the track data
    /// </summary>
    public interface ICreditCardProcessor
	{
        bool DirectDeviceControl { get; }

        /// <summary>
        /// Gets the max number of transactions 
        /// preauthorizations should be settled
        /// </summary>
        /// <returns>The number of transactions that the batch should contain</returns>
        int GetBatchSize();

        /// <summary>
        /// This method transacts the given request with the card processor and returns 
        /// a composition of classes 
        /// IMPORTANT: 
        /// The returned object might imply an IDisposable or other cleanup mechanism, 
        /// so the client of the method is responsible of resource disposal
        /// </summary>
        /// <param name="ccRequest">The populated request object</param>
        /// <returns>The respnse object containing the result of THIS transaction</returns>
        ICCResponse Authorize(IAuthRequest ccRequest);

        /// <summary>
        /// Takes the same request shape as Authorize, for changing an authorized amount.
        /// </summary>
        ICCResponse Adjustment(IAuthRequest ccRequest);

        /// <summary>
        /// Executes a void on last authorize request
        /// </summary>
        /// <param name="authResponse">Auth response to be voided</param>
        /// <returns>Void response includes success boolean and message</returns>
        IVoidResponse Void(IAuthResponse authResponse);

        /// <summary>
        /// This method passes a settlement request down to the billing provider and returns the result
        /// </summary>
        /// <param name="settleRequest">The settlement request</param>
        /// <returns>The response from the card processor helper object</returns>
        ISettleResponse Settle(ISettleRequest settleRequest);

        /// <summary>
        /// Gets or sets the msr device that is controlled by AddIn
        /// </summary>
        IMSRParser MSRDevice { get; set; }
        /// <summary>
        /// Gets or sets the PIN Pad device that is controlled by AddIn
        /// </summary>
        IPinPadDevice PinPadDevice { get; set; }

        /// <summary>
        /// Gets or sets the remote merchant id
        /// </summary>
        string MerchantID { get; set; }

        /// <summary>
        /// AddIn Developer can set this parameters
        /// Device handling methods are kept minimal because the AddIn Developer
        /// could implement it outside the  boundries of the API
        /// </summary>
        void Configure();

        /// <summary>
        /// Gets the remote transaction id of preauthorization
        /// </summary>
        Guid ProcessorGuid { get; }

    }
}
