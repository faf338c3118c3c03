using System.Collections.Generic;

using Jalvania.AddIn.Tender.Common;


namespace Jalvania.AddIn.Tender.CreditCard
{
    /// <summary>
    /// In this contract the object doesn't imply a certain type of authorization request
    /// each authorization type should implement a separate contract and add them to the dictionary
    /// </summary>
    public interface IAuthRequest
    {
        /// <summary>
        /// The Address object of the person making the transaction
        /// </summary>
        IAddress Address { get; }

        /// <summary>
        /// Batch number
        /// </summary>
        string BatchNumber { get; }

        /// <summary>
        /// The security value
        /// </summary>
        string CVV { get; }


        /// <summary>
        /// The reference number of the request
        /// </summary>
        string RefNum { get; }

        /// <summary>
        /// POS Ticket number
        /// </summary>
        string POSTicketNumber { get; }

        /// <summary>
        /// contains the payment type specific data
        /// </summary>
        IPaymentInfo PaymentData { get; }

        /// <summary>
        /// Holds several tenders alongside the single PaymentData.
        /// </summary>
        List<IPaymentInfo> PaymentInfoList { get; }

    }
}
