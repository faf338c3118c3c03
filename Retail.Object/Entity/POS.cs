using System.Collections.Generic;

namespace Retail.Object
{
    /// <summary>PB_POSH: a bill (sale, return, layaway, ...) of a till.</summary>
    public class POSH : EntityBase
    {
        public string Store_CODE { get; set; }
        public string POS_CODE { get; set; }
        public string HDATE { get; set; }
        public string BillType { get; set; }
        public string HNO { get; set; }
        public string Customer_CODE { get; set; }

        public List<POSD> POSDList { get; set; } = new List<POSD>();
        public List<POSAC> POSACList { get; set; } = new List<POSAC>();
        public List<VoucherEntry> VoucherEntryList { get; set; } = new List<VoucherEntry>();
    }

    /// <summary>PB_POSD: a line of a bill.</summary>
    public class POSD : EntityBase
    {
        /// <summary>What a bill line sells.</summary>
        public enum E_ItemKind
        {
            Item,
            NonSale,
            Gift,
            Giftcard,
            Voucher,
            StoreCredit,
            Credit,
            Charge,
            Vechile,
        }

        public string Store_CODE { get; set; }
        public string POS_CODE { get; set; }
        public string HDATE { get; set; }
        public string BillType { get; set; }
        public string HNO { get; set; }
        public string SNO { get; set; }
        public string Item_CODE { get; set; }
        public decimal Quantity { get; set; }
        public decimal SalesPrice { get; set; }
        public decimal Cost { get; set; }
        public string CommissionCustomerName { get; set; }

        public Item Item { get; set; } = new Item();
        public List<POSDiscount> POSDiscountList { get; set; } = new List<POSDiscount>();
        public List<POSDCommission> POSDCommissionList { get; set; } = new List<POSDCommission>();
    }

    /// <summary>PB_POSDiscount: a discount on a bill line.</summary>
    public class POSDiscount : EntityBase
    {
        public string SerialNo { get; set; }
        public decimal DiscountApplyAmount { get; set; }
    }

    /// <summary>PB_POSDCommission: the commission a bill line earns a customer (agent).</summary>
    public class POSDCommission : EntityBase
    {
        public string ManageSection { get; set; }
        public string Customer_CODE { get; set; }
        public string CustomerName { get; set; }
        public decimal FixAmount { get; set; }
        public decimal SaleRate { get; set; }
        public decimal ProfitRate { get; set; }
        public decimal MaxAmount { get; set; }
    }

    /// <summary>PB_ItemCommission: the commission an item pays, by manage section.</summary>
    public class ItemCommission : EntityBase
    {
        public string ManageSection { get; set; }
        public decimal FixAmount { get; set; }
        public decimal SaleRate { get; set; }
        public decimal ProfitRate { get; set; }
        public decimal MaxAmount { get; set; }
    }

    /// <summary>PB_POSAC: a payment of a bill.</summary>
    public class POSAC : EntityBase
    {
        public string Store_CODE { get; set; }
        public string POS_CODE { get; set; }
        public string HDATE { get; set; }
        public string BillType { get; set; }
        public string HNO { get; set; }
        public string PaymentType { get; set; }
        public decimal PayAmount { get; set; }
    }

    /// <summary>PB_POSButton: a key of the till's button panels and what it does.</summary>
    public class POSButton : EntityBase
    {
        public string ButtonCode { get; set; }
        public string CommandCode { get; set; }
        public string CommandParam { get; set; }
    }

    /// <summary>PB_LOGMODIFY: a logged change to a bill line.</summary>
    public class LOGMODIFY : EntityBase
    {
    }

    /// <summary>PB_Subscription: an item sold as a subscription.</summary>
    public class Subscription : EntityBase
    {
        public string Item_CODE { get; set; }
    }

    /// <summary>PB_LockerH: a locker rented out.</summary>
    public class LockerH : EntityBase
    {
    }

    /// <summary>PB_Item.</summary>
    public class Item : EntityBase
    {
        public string Item_CODE { get; set; }
        public string Barcode { get; set; }
        public string CommissionProcessType { get; set; }

        public List<ItemCommission> ItemCommissionList { get; set; } = new List<ItemCommission>();
    }

    /// <summary>PB_SubstitutesItem: an item sold in place of another.</summary>
    public class SubstitutesItem : EntityBase
    {
    }

    /// <summary>PB_VoucherEntry: a voucher issued or redeemed.</summary>
    public class VoucherEntry : EntityBase
    {
        public string Voucher_CODE { get; set; }
        public string VoucherType { get; set; }
        public string GiftCardType { get; set; }
        public string Quantity { get; set; }
        public string UseAmount { get; set; }
    }

    /// <summary>PB_SerialItemTransaction: a serial-numbered item moved by a bill.</summary>
    public class SerialItemTransaction : EntityBase
    {
    }

    /// <summary>PB_Promotion.</summary>
    public class Promotion : EntityBase
    {
    }

    /// <summary>What a screen control of the till stands for.</summary>
    public enum E_ControlType
    {
        Item,
        Department,
        Fuction,
        POSButton,
        POSMenu,
    }

    /// <summary>How a screen control of the till is being used.</summary>
    public enum E_ControlMode
    {
    }

    /// <summary>Which kind of number a numeric pad asks for (its decimal places).</summary>
    public enum E_NumericPoint
    {
        Default,
        Amount,
        Quantity,
        Quntity = Quantity,
        MemberPoint,
        Tax,
        TaxRate,
    }

    /// <summary>A key that moves the focused row of a grid.</summary>
    public enum E_GridViewRowChangeKey
    {
    }
}
