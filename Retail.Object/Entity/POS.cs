using System.Collections.Generic;

namespace Retail.Object
{
    /// <summary>PB_POSH: a bill (sale, return, layaway, ...) of a till.</summary>
    public partial class POSH : EntityBase
    {
        public string Store_CODE { get; set; }
        public string POS_CODE { get; set; }
        public string HDATE { get; set; }
        public string BillType { get; set; }
        public string HNO { get; set; }
        public string Customer_CODE { get; set; }
        public string BillNumber { get; set; }
        public string LINK_ID { get; set; }
        public string SaleDate { get; set; }
        public string Reg_Date { get; set; }
        public string Reg_Employee { get; set; }
        public string Amount { get; set; }
        public string Tax { get; set; }
        public string Total { get; set; }
        public string DiscountAmount { get; set; }

        public Customer Customer { get; set; } = new Customer();
        public POSH_EINVOICE POSH_EINVOICE { get; set; } = new POSH_EINVOICE();
        public List<POSTAX> POSTAXList { get; set; } = new List<POSTAX>();
        public List<POSD> POSDList { get; set; } = new List<POSD>();
        public List<POSAC> POSACList { get; set; } = new List<POSAC>();
        public List<VoucherEntry> VoucherEntryList { get; set; } = new List<VoucherEntry>();
    }

    /// <summary>PB_POSD: a line of a bill.</summary>
    public partial class POSD : EntityBase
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
        public int SNO { get; set; }
        public string Item_CODE { get; set; }
        public string ItemType { get; set; }
        public string ReturnCHK { get; set; }
        public string Quantity { get; set; }
        public string SalesPrice { get; set; }
        public string DefaultPrice { get; set; }
        public string SalesFullPrice { get; set; }
        public string Amount { get; set; }
        public string Tax { get; set; }
        public string DiscountAmount { get; set; }
        public string Cost { get; set; }
        public string CommissionCustomerName { get; set; }

        public Item Item { get; set; } = new Item();
        public List<POSDiscount> POSDiscountList { get; set; } = new List<POSDiscount>();
        public List<POSDCommission> POSDCommissionList { get; set; } = new List<POSDCommission>();
        public POSD_SUB POSD_SUB { get; set; } = new POSD_SUB();
    }

    /// <summary>PB_POSD_SUB: the period a bill line (a membership, a rental) runs.</summary>
    public class POSD_SUB : EntityBase
    {
        public string StartDate { get; set; }
        public string EndDate { get; set; }
    }

    /// <summary>PB_POSD_SUB_Pause: a pause in the period of a bill line.</summary>
    public class POSD_SUB_Pause : EntityBase
    {
        public string Pause_Code { get; set; }
        public string Pause_StartDate { get; set; }
        public string Pause_EndDate { get; set; }
    }

    /// <summary>PB_POSTAX: the tax of a bill line.</summary>
    public partial class POSTAX : EntityBase
    {
        public int SNO { get; set; }
        public string MRATaxType { get; set; }
    }

    /// <summary>PB_POSH_EINVOICE: a bill as reported to an e-invoicing service (MRA).</summary>
    public class POSH_EINVOICE : EntityBase
    {
        public string Store_CODE { get; set; }
        public string POS_CODE { get; set; }
        public string HDATE { get; set; }
        public string BillType { get; set; }
        public string HNO { get; set; }
        public string BillNumber { get; set; }
        public string COUNTRY_CODE { get; set; }
        public string POS_Counter { get; set; }
        public string PreviousInvoiceData { get; set; }
        public string Status { get; set; }
        public string ReportStatus { get; set; }
        public string StatusChangedAt { get; set; }
        public string IRN { get; set; }
        public string QR { get; set; }
        public string Errors { get; set; }
    }

    /// <summary>PB_POSDiscount: a discount on a bill line.</summary>
    public partial class POSDiscount : EntityBase
    {
        public string SerialNo { get; set; }
        public string DiscountApplyAmount { get; set; }
    }

    /// <summary>PB_POSDCommission: the commission a bill line earns a customer (agent).</summary>
    public partial class POSDCommission : EntityBase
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
    public partial class POSAC : EntityBase
    {
        public string Store_CODE { get; set; }
        public string POS_CODE { get; set; }
        public string HDATE { get; set; }
        public string BillType { get; set; }
        public string HNO { get; set; }
        public string PaymentType { get; set; }
        public string PayAmount { get; set; }

        /// <summary>A payment type and the code PB_POSAC.PaymentType holds for it.</summary>
        public sealed class PaymentTypeCode
        {
            public PaymentTypeCode(string value)
            {
                Value = value;
            }

            public string Value { get; }
        }

        /// <summary>The payment types of a bill; PB_POSAC.PaymentType holds the type's tender base code (group PF).</summary>
        public static class UnitCodePaymentType
        {
            public static readonly PaymentTypeCode Cash = new PaymentTypeCode("PF100");
            public static readonly PaymentTypeCode CreditCard = new PaymentTypeCode("PF102");
            public static readonly PaymentTypeCode DebitCard = new PaymentTypeCode("PF103");
            public static readonly PaymentTypeCode InputCreditCard = new PaymentTypeCode("PF109");
            public static readonly PaymentTypeCode Check = new PaymentTypeCode("PF101");
            public static readonly PaymentTypeCode Credit = new PaymentTypeCode("PF107");
            public static readonly PaymentTypeCode StoreCredit = new PaymentTypeCode("PF105");
            public static readonly PaymentTypeCode GiftCard = new PaymentTypeCode("PF104");
            public static readonly PaymentTypeCode Point = new PaymentTypeCode("PF106");
            public static readonly PaymentTypeCode BankTransfer = new PaymentTypeCode("PF108");
            public static readonly PaymentTypeCode Extra = new PaymentTypeCode("PF110");
        }
    }

    /// <summary>PB_POSButton: a key of the till's button panels and what it does.</summary>
    public partial class POSButton : EntityBase
    {
        public string ButtonCode { get; set; }
        public string CommandCode { get; set; }
        public string CommandParam { get; set; }
    }

    /// <summary>PB_LOGMODIFY: a logged change to a bill line.</summary>
    public partial class LOGMODIFY : EntityBase
    {
    }

    /// <summary>PB_Subscription: an item sold as a subscription.</summary>
    public partial class Subscription : EntityBase
    {
        public string Item_CODE { get; set; }
    }

    /// <summary>PB_LockerH: a locker rented out.</summary>
    public partial class LockerH : EntityBase
    {
    }

    /// <summary>PB_Item.</summary>
    public partial class Item : EntityBase
    {
        public string Item_CODE { get; set; }
        public string ItemName { get; set; }
        public bool IsService { get; set; }
        public string Barcode { get; set; }
        public string CommissionProcessType { get; set; }

        public List<ItemCommission> ItemCommissionList { get; set; } = new List<ItemCommission>();
    }

    /// <summary>PB_SubstitutesItem: an item sold in place of another.</summary>
    public partial class SubstitutesItem : EntityBase
    {
    }

    /// <summary>PB_VoucherEntry: a voucher issued or redeemed.</summary>
    public partial class VoucherEntry : EntityBase
    {
        public string Voucher_CODE { get; set; }
        public string VoucherType { get; set; }
        public string GiftCardType { get; set; }
        public string Quantity { get; set; }
        public string UseAmount { get; set; }
    }

    /// <summary>PB_SerialItemTransaction: a serial-numbered item moved by a bill.</summary>
    public partial class SerialItemTransaction : EntityBase
    {
    }

    /// <summary>PB_Promotion.</summary>
    public partial class Promotion : EntityBase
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
        /// <summary>A hotkey that runs a function key with its parameter.</summary>
        功能过账,
        /// <summary>A hotkey that looks up an item code.</summary>
        查询条码,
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
