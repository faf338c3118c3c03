/*
 * Carries the outcome of a void through IVoidResponse; a new instance reports failure with empty
 * text until the caller sets its fields.
 */
using Jalvania.AddIn.Tender.CreditCard;

namespace UChargePaymentAddIn.AddInImp
{
    public class UChargeVoidResponse : IVoidResponse
    {
        public UChargeVoidResponse()
        {
            this.ErrorMessage = string.Empty;
            this.RefNumber = string.Empty;
            this.VoidSuccessful = false;
        }

        public string ErrorMessage { get; set; }

        public bool VoidSuccessful { get; set; }

        public string RefNumber { get; set; }

        /// <summary>
        /// Not set by the constructor, so it stays null until assigned.
        /// </summary>
        public string ResponseMessage { get; set; }
    }
}
