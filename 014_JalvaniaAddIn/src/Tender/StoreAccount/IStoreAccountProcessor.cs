using System;

namespace Jalvania.AddIn.Tender.StoreAccount
{
    /// <summary>
    /// Interface for processing payment transactions
    /// device must be provided for reading the track data
    /// </summary>
    public interface IStoreAccountProcessor
    {

        /// <summary>
        /// Given a certain amount, checks the account balance and decides weither the
        /// remaining amount has can be charged on this account or not
        /// </summary>
        /// <param name="amount">The amount to subtract from account balance</param>
        /// <param name="availableBalance">The out parameter keeping the current balance of the account</param>
        /// <returns></returns>
        bool Authorize(decimal amount, out decimal availableBalance);

        /// <summary>
        /// Gets the remote transaction id of preauthorization
        /// </summary>
        Guid ProcessorGuid { get; }
    }
}
