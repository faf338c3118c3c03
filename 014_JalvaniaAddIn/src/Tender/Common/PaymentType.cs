/*
 * Tender categories numbered from 0, so the default value means Account.
 */
namespace Jalvania.AddIn.Tender.Common
{
    public enum PaymentType
    {
        Account = 0,
        Cash,
        Check,
        CreditCard,
        DebitCard,
        Giftcard,
        Voucher,
        Others
    }
}
