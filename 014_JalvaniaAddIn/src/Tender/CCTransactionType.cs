using System;

namespace Jalvania.AddIn.Tender
{
    /// <summary>
    /// Unknown is 0, so a default or unset value reads as Unknown.
    /// </summary>
    public enum CCTransactionType
    {
        Unknown = 0,
        SalesSwiped,
        SalesManual,
        SaleForce,
        Credit,
        Refund,
        Void,
        Preauth,
        PreauthComplete,
        DebitSale,
        DebitReturn,
        CreditAuth,
        CreditVoid,
        DebitVoid,
        Sale,
        Sales,
        SaleReturn,
        SaleDebit,
        Return,
        ReturnOffline,
        Authorize,
        Authorization,
        PreAuth,
        PreAuthComplete,
        PreAuthorization,
        PreAuthorizationCompletion,
        PrepaidReturn,
        DebitPurchase,
        Tip
    }
}
