namespace Retail.Object
{
    /// <summary>PB_Item: how the till may sell an item (discounts, open price, points, refunds).</summary>
    public partial class Item
    {
        /// <summary>"1": discounts may be given on the item.</summary>
        public string DiscountUse { get; set; }
        /// <summary>The price is asked for at the till.</summary>
        public bool OpenPrice { get; set; }
        /// <summary>The item cannot be taken back.</summary>
        public bool NotRefund { get; set; }
        /// <summary>"1": the item earns points, at PointRate percent.</summary>
        public string PointUse { get; set; }
        public string PointRate { get; set; }
        /// <summary>The sales tax codes (TaxSalesH) of the item's sale and purchase.</summary>
        public string OutRateBracket { get; set; }
        public string InRateBracket { get; set; }
    }

    /// <summary>PB_LOGMODIFY: a change to a bill line (cancel, price or quantity change) before the bill is saved.</summary>
    public partial class LOGMODIFY
    {
        /// <summary>A kind of change and the code PB_LOGMODIFY.ProcessType holds for it.</summary>
        public sealed class ProcessTypeCode
        {
            public ProcessTypeCode(string value)
            {
                Value = value;
            }

            public string Value { get; }
        }

        public static class UnitCodeProcessType
        {
            public static readonly ProcessTypeCode Cancel = new ProcessTypeCode("0");
            public static readonly ProcessTypeCode ChangePrice = new ProcessTypeCode("1");
            public static readonly ProcessTypeCode ChangeQuantity = new ProcessTypeCode("2");
        }

        public string Store_CODE { get; set; }
        public string POS_CODE { get; set; }
        public string HDATE { get; set; }
        public string SNO { get; set; }
        public string Item_CODE { get; set; }
        public string ProcessType { get; set; }
        public string OriginalQuantity { get; set; }
        public string ModifyQuantity { get; set; }
        public string OriginalPrice { get; set; }
        public string ModifyPrice { get; set; }
        public string BatchNumber { get; set; }
        public string Reg_Employee { get; set; }
    }

    /// <summary>PB_POSDiscount: the line a discount belongs to.</summary>
    public partial class POSDiscount
    {
        public string SNO { get; set; }
    }

    /// <summary>PB_SerialItemTransaction: how many of the serial item the bill moves.</summary>
    public partial class SerialItemTransaction
    {
        public string Quantity { get; set; }
    }
}
