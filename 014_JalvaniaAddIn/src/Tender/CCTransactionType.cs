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
        PrepaidReturn,
        DebitPurchase,
        Tip,
        CreditVoid,
        DebitVoid
    }
}
