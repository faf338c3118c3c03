namespace Retail.Object
{
    /// <summary>PB_Voucher: a gift card or voucher, its type, amount, expiry and state.</summary>
    public class Voucher : EntityBase
    {
        /// <summary>A gift card type or state and the code PB_Voucher holds for it.</summary>
        public sealed class VoucherCode
        {
            public VoucherCode(string value)
            {
                Value = value;
            }

            public string Value { get; }
        }

        /// <summary>The gift card types: "Y" rechargeable, or a voucher issued for a return.</summary>
        public static class UnitCodeGiftCardType
        {
            public static readonly VoucherCode Rechargeable = new VoucherCode("Y");
            public static readonly VoucherCode ReturnPayment = new VoucherCode("P");
            public static readonly VoucherCode ReturnClear = new VoucherCode("C");
        }

        /// <summary>The states of a voucher.</summary>
        public static class UnitCodeStatus
        {
            public static readonly VoucherCode OPEN = new VoucherCode("O");
            public static readonly VoucherCode Issue = new VoucherCode("I");
            public static readonly VoucherCode Sales = new VoucherCode("S");
        }

        public string Voucher_CODE { get; set; }
        public string GiftCardType { get; set; }
        public string IssueAmount { get; set; }
        public string ExpiryDate { get; set; }
        public string Status { get; set; }
    }
}
