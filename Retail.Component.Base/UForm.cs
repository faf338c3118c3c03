using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Retail.Util;

namespace Retail.Component.Base
{
    /// <summary>Base of the programs' screens: the menu it was opened from and how it was opened.</summary>
    public class UForm : XtraForm
    {
        public UForm()
        {
            btnKeyboard = new UButtonImage { Name = "btnKeyboard", AutoSizeMode = LabelAutoSizeMode.None, Size = new Size(44, 44), Visible = false };
            Controls.Add(btnKeyboard);
        }

        /// <summary>The on-screen keyboard button of touch tills; hidden, this machine has a keyboard.</summary>
        protected UButtonImage btnKeyboard;

        /// <summary>The form's background picture.</summary>
        public Image FormImage
        {
            get { return BackgroundImage; }
            set { BackgroundImage = value; BackgroundImageLayout = ImageLayout.Stretch; }
        }

        /// <summary>Where the form opens.</summary>
        public SystemUtil.E_Location FormLocation
        {
            get { return StartPosition == FormStartPosition.CenterScreen ? SystemUtil.E_Location.CenterScreen : StartPosition == FormStartPosition.CenterParent ? SystemUtil.E_Location.CenterParent : SystemUtil.E_Location.Manual; }
            set { StartPosition = value == SystemUtil.E_Location.CenterScreen ? FormStartPosition.CenterScreen : value == SystemUtil.E_Location.CenterParent ? FormStartPosition.CenterParent : FormStartPosition.Manual; }
        }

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
