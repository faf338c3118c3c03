/*
 * Bundles a batch identifier with a list of authorization responses for an ISettleRequest.
 */
using System.Collections.Generic;
using Jalvania.AddIn.Tender.CreditCard;
using Jalvania.AddIn.Tender;

namespace UChargePaymentAddIn.MockObject
{
    class SettleRequest : ISettleRequest
    {
        public SettleRequest()
        {
            this.BatchID = string.Empty;
            // Starting with an empty list lets callers add responses without a null check.
            this.AuthResponses = new List<IAuthResponse>();
        }

        public string BatchID { get; set; }

        public List<IAuthResponse> AuthResponses { get; set; }
    }
}
