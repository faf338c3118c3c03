using System.Collections.Generic;

namespace Retail.Object
{
    /// <summary>PB_CategoryItem.</summary>
    public class CategoryItem : EntityBase
    {
        public string CategoryItem_CODE { get; set; }
        public string CategoryItemName { get; set; }
        public string HIDE { get; set; }
    }

    /// <summary>PB_ItemCategory.</summary>
    public class ItemCategory : EntityBase
    {
        public string CategoryCode { get; set; }
        public string Name { get; set; }
        public string ViewSection { get; set; }
        public string HIDE { get; set; }
    }

    /// <summary>PB_ReceiptPrintSetting: which receipt and report a till prints for a bill type.</summary>
    public class ReceiptPrintSetting : EntityBase
    {
        public string Store_CODE { get; set; }
        public string POS_CODE { get; set; }
        public string BillType { get; set; }
        public string INO { get; set; }
        public string ReceiptCode { get; set; }
        public string ReportCode { get; set; }
        public string HIDE { get; set; }

        public List<ReceiptFormat> ReceiptFormatList { get; set; } = new List<ReceiptFormat>();
        public List<ReportFormat> ReportFormatList { get; set; } = new List<ReportFormat>();
    }

    /// <summary>PB_ReceiptFormat: a line of a receipt layout.</summary>
    public partial class ReceiptFormat : EntityBase
    {
        public string ReceiptCode { get; set; }
        public int SNO { get; set; }
        public string FormatText { get; set; }
    }

    /// <summary>PB_ReportFormat: a report layout, named by the receipt code it prints under.</summary>
    public class ReportFormat : EntityBase
    {
        public string ReceiptCode { get; set; }
        public string Name { get; set; }
        public int PrintCount { get; set; }
    }

    /// <summary>PB_MenuManager: a menu of the programs.</summary>
    public partial class MenuManager : EntityBase
    {
        public string MenuID { get; set; }
        public string ParentMenuID { get; set; }
        public string TitleName { get; set; }
        public string HIDE { get; set; }
        /// <summary>Language code of the menu's title.</summary>
        public string LanguageID { get; set; }
        /// <summary>Full name of the form class in the program's assembly.</summary>
        public string UIClass { get; set; }
        /// <summary>How the auto mail sends the report (E_AutoMailSendStrategy as a number).</summary>
        public string AutoMailSendStrategy { get; set; }

        /// <summary>Send state of the report in an auto mail group (PB_AutoMailLayoutOptions).</summary>
        public string AutoMailFailCounter { get; set; }
        public string AutoSucessSentCounter { get; set; }
        public string LastFailTime { get; set; }
        public string LastSendedTime { get; set; }
        /// <summary>The fail time before the current try, put back when the try succeeds.</summary>
        public string Temp_LastFailTime { get; set; }

        public MenuFormManager m_MenuFormManager { get; set; } = new MenuFormManager();

        /// <summary>The title in the signed-in language, the stored title where the pack has none.</summary>
        public string TitleFromLang
        {
            get { return LoginLanguage.Instance.GetValue(LanguageID, TitleName); }
        }
    }

    /// <summary>PB_MenuFormManager: how a menu's form is opened.</summary>
    public class MenuFormManager : EntityBase
    {
        public string MenuID { get; set; }
        /// <summary>Constructor arguments of the form, comma separated.</summary>
        public string FormParameter { get; set; } = string.Empty;
        /// <summary>
        /// The form's members the auto mail drives, as "Key=Name" pairs separated by ';' (OnLoad,
        /// ControlInIt, RefreshData methods; UGridView and filter control fields).
        /// </summary>
        public string AutoMailControls { get; set; } = string.Empty;
    }

    /// <summary>PB_Company: the business this installation is registered to.</summary>
    public class Company : EntityBase
    {
        public string BusinessName { get; set; }
        public string BusinessPhone { get; set; }
        public string Street { get; set; }
        public string City { get; set; }
        public string State { get; set; }
        public string ZipCode { get; set; }
        public string Country { get; set; }
        public string ContactPhone { get; set; }
        public string ContactEmail { get; set; }
        public string AgentReseller { get; set; }
        public string AgentName { get; set; }
        public string AgentPhone { get; set; }
        public string AgentEmail { get; set; }
        public string Customer_CODE { get; set; }

        /// <summary>The owner, kept as the company's customer row.</summary>
        public Customer Customer { get; set; } = new Customer();
    }

    /// <summary>PB_Customer.</summary>
    public partial class Customer : EntityBase
    {
        public string Customer_CODE { get; set; }
        public string Name { get; set; }
        public string FirstName { get; set; }
        public string MiddleName { get; set; }
        public string LastName { get; set; }
        public string TaxID { get; set; }
        public string Type { get; set; }
        public string Address { get; set; }
        /// <summary>The customer's account balance as of the date asked: what was sold to it less what it paid.</summary>
        public string BalanceOutIn { get; set; }

        /// <summary>The commission the customer earns as an agent (its ItemCommission row).</summary>
        public ItemCommission CommissionManager { get; set; } = new ItemCommission();
    }
}
