/*
 * Voucher kinds numbered from 0. Unknown is last, so the default value means Rechargeable, not
 * Unknown.
 */
namespace Jalvania.AddIn.Tender
{
    public enum VoucherGiftcardType
    {
        Rechargeable = 0,
        Disposable,
        Coupon,
        Unknown
    }
}
