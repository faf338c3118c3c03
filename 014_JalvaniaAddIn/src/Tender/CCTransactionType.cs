/*
 * Card transaction kinds, numbered 0 through 16 in declared order and followed by aliases that
 * reuse those values. Credit (4) is a separate value from Refund and its alias Return (5).
 */
using System;

namespace Jalvania.AddIn.Tender
{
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
        Sale,
        ReturnOffline,
        Authorize,
        PrepaidReturn,
        Tip,
        DebitVoid,

        // Names another version gives the same transactions.
        Sales = Sale,
        /// <summary>
        /// Aliases compare equal to their targets, for example Return == Refund and CreditVoid ==
        /// Void. A switch therefore cannot list an alias and its target as separate cases, because
        /// that is a duplicate-label compile error.
        /// </summary>
        SaleDebit = DebitSale,
        DebitPurchase = DebitSale,
        SaleReturn = DebitReturn,
        Return = Refund,
        Authorization = Authorize,
        CreditAuth = Authorize,
        PreAuth = Preauth,
        PreAuthorization = Preauth,
        PreAuthComplete = PreauthComplete,
        CreditVoid = Void
    }
}
