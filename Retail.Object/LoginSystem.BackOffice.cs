using System;
using System.Windows.Forms;

namespace Retail.Object
{
    public partial class LoginSystem
    {
        /// <summary>
        /// Asks before a row is hidden (hide true) or shown again (hide false); throws
        /// OperationCanceledException when the user says no, which stops the save.
        /// </summary>
        public void HideRevertCheck(object entity, bool hide)
        {
            string text = hide ? LoginLanguage.Instance.GetValue("HideMessage", "Hide this row?") : LoginLanguage.Instance.GetValue("ShowMessage", "Show this row again?");
            if (MessageBox.Show(text, Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
            {
                throw new OperationCanceledException(text);
            }
        }
    }
}
