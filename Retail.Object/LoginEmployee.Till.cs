namespace Retail.Object
{
    /// <summary>The signed-in employee's sign-in and what their role may do.</summary>
    public partial class LoginEmployee
    {
        public string LoginID
        {
            get { return Login.LoginID; }
        }

        public string LoginPwd
        {
            get { return Login.LoginPassword; }
        }

        /// <summary>The role may use the menu: its control for the menu is there, not hidden, and its use level is not "0".</summary>
        public bool CheckMenuControlUseLevel(string menuID)
        {
            RoleMenuControl control = RolePolicy.RoleMenuControlList.Find(r => r.MenuID == menuID);
            return control != null && control.HIDE != "1" && control.UseLevel != "0";
        }
    }

    /// <summary>The menu (function key) the till runs, and where the BackOffice program is.</summary>
    public partial class LoginPOS
    {
        public string MenuID { get; set; }
    }

    public partial class LoginSystem
    {
        /// <summary>The BackOffice program the till starts (POS set file, LOGIN BackofficePath).</summary>
        public string BackofficeFile { get; set; }
    }

    /// <summary>PB_Promotion: a promotion of the store and what the till tells of it.</summary>
    public partial class Promotion
    {
        public string PromotionCode { get; set; }
        public string PromotionName { get; set; }
        public string Memo { get; set; }
        /// <summary>"1": the till tells the cashier of the promotion when it applies.</summary>
        public string NotificationSection { get; set; }
        public string StartDate { get; set; }
        public string EndDate { get; set; }
    }

    public partial class LoginPromotion
    {
        /// <summary>The store's promotions running now and in the next days.</summary>
        public System.Collections.Generic.List<Promotion> PromotionAll { get; set; } = new System.Collections.Generic.List<Promotion>();
    }
}
