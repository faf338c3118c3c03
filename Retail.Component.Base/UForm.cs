using System.Windows.Forms;

namespace Retail.Component.Base
{
    /// <summary>Base of the programs' screens: the menu it was opened from and how it was opened.</summary>
    public class UForm : Form
    {
        /// <summary>The menu (PB_MenuManager.MenuID) that opened the form.</summary>
        public string m_MenuID { get; set; }
        /// <summary>Language code of the form's title.</summary>
        public string LanguageCode { get; set; }
        /// <summary>The auto mail group the form is built for; empty when a user opened it.</summary>
        public string AutoMailGroup { get; set; } = string.Empty;
        /// <summary>The form's layout is not saved when it closes.</summary>
        public bool DontSaveLayout { get; set; }
        /// <summary>Its load work is called by the opener, not on showing.</summary>
        public bool IsIntendedOnload { get; set; }

        public bool IsAutoMail
        {
            get { return !string.IsNullOrEmpty(AutoMailGroup); }
        }
    }
}
