/*
 * Carries the data of a card authorization request as an IAuthRequest made only of settable
 * auto-properties, with no constructor or logic.
 */
using System.Collections.Generic;

using Jalvania.AddIn.Tender.CreditCard;
using Jalvania.AddIn.Tender.Common;

namespace UChargePaymentAddIn.MockObject
{
    class AuthRequest : IAuthRequest
    {
        #region IAuthRequest members

        public string BatchNumber { get; set; }

        public IAddress Address { get; set; }

        public string CVV { get; set; }

        public string RefNum { get; set; }

        public IPaymentInfo PaymentData { get; set; }

        public string POSTicketNumber { get; set; }

        /// <summary>
        /// The list starts null, so it must be assigned before any payment info is added.
        /// </summary>
        public List<IPaymentInfo> PaymentInfoList { get; set; }

        #endregion
    }
}
