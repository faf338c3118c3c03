/*
 * Mock IAuthResponse that only stores one authorization result in settable properties, with no
 * validation or defaults of its own.
 */
using System.Collections.Generic;
using Jalvania.AddIn.Tender.CreditCard;

namespace UChargePaymentAddIn.MockObject
{
    class AuthResponse : IAuthResponse
    {
        #region Implementation of IAuthResponse

        public string RefNum { get; set; }

        public string ActionCode { get; set; }

        public string AccountData { get; set; }

        public string ApprovalCode { get; set; }

        public decimal AuthorizedAmount { get; set; }

        public string AvsResultCode { get; set; }

        public string CurrencyCode { get; set; }

        /// <summary>
        /// No dictionary is created here, so this stays null until a caller assigns one.
        /// </summary>
        public IDictionary<string, object> CustomData { get; set; }

        public string CvvResultCode { get; set; }

        public string ErrorReason { get; set; }

        public string RequestMessage { get; set; }

        public string ResponseMessage { get; set; }

        public decimal SettleAmount { get; set; }

        public bool Swiped { get; set; }
        /// <summary>
        /// Held as a string, so no date format is checked.
        /// </summary>
        public string ApprovedTransDateTime { get; set; }

        #endregion
    }
}
