using System;

using Jalvania.AddIn.Hardware;
using Jalvania.AddIn.Tender.CreditCard;

namespace Jalvania.AddIn.Tender.Voucher
{
    /// <summary>
    /// Interface for processing payment transactions
    /// device must be provided for reading the track data
    /// </summary>
    public interface IVoucherProcessor
	{
        /// <summary>
        /// Given the amount to charge, this method charges the payment method
        /// </summary>
        /// <param name="amount">The amount to charge</param>
        /// <returns>A code or object enumerating the result of this method call</returns>
        bool Authorize(decimal amount, out string voucherCode, out decimal authAmount, out decimal remainingBalance);

        /// <summary>
        /// Gets the remote transaction id of preauthorization
        /// </summary>
        Guid ProcessorGuid { get; }
    }
}
