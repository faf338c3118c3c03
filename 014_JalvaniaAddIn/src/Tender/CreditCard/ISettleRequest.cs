/*
 * Settlement request: a batch id and the list of authorization responses to settle together.
 */
using System.Collections.Generic;

using Jalvania.AddIn.Tender.CreditCard;

namespace Jalvania.AddIn.Tender.CreditCard
{
    public interface ISettleRequest
    {
        string BatchID { get; }

        List<IAuthResponse> AuthResponses { get; }

    }
}
