using System.Collections.Generic;

namespace Retail.Object
{
    /// <summary>Which result a member procedure returns: C the compact list (code, name, phones); other kinds the full rows.</summary>
    public enum E_ProcType
    {
        C,
    }

    public partial class Member
    {
        public string Member_CODE { get; set; }
        public string IDNO { get; set; }
        public string AccountNo { get; set; }
        public string Mobile { get; set; }
        public string Type { get; set; }
        public string UserGroup { get; set; }
        public string LastVisitDate { get; set; }
        /// <summary>The store that keeps the member.</summary>
        public string AdminStore { get; set; }
    }

    /// <summary>A member as the till's lists show it.</summary>
    public class MemberCompact : EntityBase
    {
        public string Member_CODE { get; set; }
        public string Name { get; set; }
        public string Mobile { get; set; }
        public string Phone { get; set; }
        public string UserGroup { get; set; }
        public string LastVisitDate { get; set; }
    }

    /// <summary>PB_Vendor: a supplier, kept also as a customer row.</summary>
    public class Vendor : EntityBase
    {
        public string Vendor_CODE { get; set; }
        public string Customer_CODE { get; set; }
        public string Name { get; set; }
        public string Type { get; set; }
        /// <summary>The store that keeps the vendor.</summary>
        public string AdminStore { get; set; }
        public string HIDE { get; set; }
    }

    /// <summary>PB_PurchaseBill: a goods receipt from a vendor.</summary>
    public partial class PurchaseBill : EntityBase
    {
        public string Store_CODE { get; set; }
        public string HDATE { get; set; }
        public string HNO { get; set; }
        public string Customer_CODE { get; set; }
        public string Status { get; set; }
        public string HIDE { get; set; }
    }

    /// <summary>PB_FreeSetKey: a key of the till's free set-up keyboard.</summary>
    public class FreeSetKey : EntityBase
    {
        public string FreeSetCode { get; set; }
        public string Name { get; set; }
    }

    /// <summary>PB_LanguagePack: a text of the programs in each language.</summary>
    public class LanguagePack : EntityBase
    {
        public string ID { get; set; }
        public string English { get; set; }
        /// <summary>The state asked for, kept while the save changes RowState.</summary>
        public E_RowState RowStateCompare { get; set; }
    }

    public partial class MenuManager
    {
        /// <summary>The language-pack row of the menu's title.</summary>
        public LanguagePack m_LanguagePack { get; set; } = new LanguagePack();
    }

    public partial class LockerH
    {
        public string LockerH_Code { get; set; }
        public string LockerH_Store_CODE { get; set; }
        public string Name { get; set; }
    }

    /// <summary>PB_LockerD: a locker of a locker group, rented as an item.</summary>
    public class LockerD : EntityBase
    {
        public string LockerD_Code { get; set; }
        public string LockerH_Code { get; set; }
        public string Item_CODE { get; set; }
        /// <summary>The store that keeps the locker.</summary>
        public string AdminStore { get; set; }
        /// <summary>The state asked for, kept while the save changes RowState.</summary>
        public E_RowState RowState_BeforeSave { get; set; }
    }

    /// <summary>PB_NOTICE: a notice to the tills, by date and number.</summary>
    public class NOTICE : EntityBase
    {
        public string HDATE { get; set; }
        public string INO { get; set; }
        public string Title { get; set; }
        public string Contents { get; set; }
    }

    /// <summary>PB_POINT: points a customer earned or spent.</summary>
    public class POINT : EntityBase
    {
        public string Customer_CODE { get; set; }
        public string BillSection { get; set; }
        public string HDATE { get; set; }
        public string Point { get; set; }
    }

    /// <summary>PB_POSShortCut: a panel of the till's keys (ShortCutSection: "D" departments, "F" functions, "M" menus/items).</summary>
    public partial class POSShortCut : EntityBase
    {
        public string ShortCutCode { get; set; }
        public string ShortCutSection { get; set; }
        public string Name { get; set; }
    }

    /// <summary>A page of the till's keys: its grid and the keys on it.</summary>
    public class POSButtonLayout : EntityBase
    {
        public int PageNumber { get; set; }
        public int Height_Layout { get; set; }
        public int Width_Layout { get; set; }
        public int Rows { get; set; }
        public int Columns { get; set; }

        public List<POSButton> POSButtonList { get; set; } = new List<POSButton>();
    }

    public partial class POSButton
    {
        public string ButtonText { get; set; }
        public E_ControlType ButtonType { get; set; }
        public int Row { get; set; }
        public int Column { get; set; }
    }

    /// <summary>PB_ReasonCodeManage: a reason code of a group (returns, voids, ...).</summary>
    public class ReasonCodeManage : EntityBase
    {
        public string CodeGroup { get; set; }
        public string ReasonCode { get; set; }
        public string Name { get; set; }
    }

    /// <summary>PB_ReportPrintSetting: which report a store prints for a bill type.</summary>
    public class ReportPrintSetting : EntityBase
    {
        public string Store_CODE { get; set; }
        public string BillType { get; set; }
        public string INO { get; set; }
        public string ReportCode { get; set; }
        /// <summary>The report format printed (PB_ReportFormat.ReceiptCode) and its copies.</summary>
        public string ReceiptCode { get; set; }
        public string PrintCount { get; set; }
    }

    /// <summary>PB_Reservation: an item that is booked ahead.</summary>
    public class Reservation : EntityBase
    {
        public string Item_CODE { get; set; }
        public string ItemName { get; set; }
        public string LargeCategoryCode { get; set; }
        /// <summary>The store that keeps the item.</summary>
        public string AdminStore { get; set; }
    }

    public partial class Subscription
    {
        public string ItemName { get; set; }
        public string LargeCategoryCode { get; set; }
        /// <summary>The store that keeps the item.</summary>
        public string AdminStore { get; set; }
    }

    /// <summary>PB_ShippingAddress: an address a customer has goods sent to.</summary>
    public class ShippingAddress : EntityBase
    {
        public string Customer_CODE { get; set; }
        public string SEQ { get; set; }
        public string Address { get; set; }
    }

    /// <summary>PB_ZipCode: a zip code and what delivering there costs.</summary>
    public class ZipCode : EntityBase
    {
        public string SEQ { get; set; }
        public string ZIP { get; set; }
        public string Delivery_Fee { get; set; }
        public string Delivery_EMPCharge { get; set; }
    }

    public partial class BASH
    {
        /// <summary>The state asked for, kept while the save changes RowState.</summary>
        public E_RowState RowStateCompare { get; set; }
    }

    public partial class BASD
    {
        /// <summary>The state asked for, kept while the save changes RowState.</summary>
        public E_RowState RowStateCompare { get; set; }
    }

    public partial class POSUnit
    {
        /// <summary>The state asked for, kept while the save changes RowState.</summary>
        public E_RowState RowStateCompare { get; set; }
    }
}
