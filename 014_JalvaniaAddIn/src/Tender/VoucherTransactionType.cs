/*
 * Voucher operations numbered from 0, so an unset value means Activate.
 */
using System;

namespace Jalvania.AddIn.Tender
{
    public enum VoucherTransactionType
    {
        Activate = 0,
        Redeem,
        Refund,
        AddValue,
        Reissue,
        TransferCardNumber,
        Deactivate,
        Void
       
    }
}
