using System.Windows.Forms;

namespace Retail.Object
{
    /// <summary>
    /// The programs' message box: texts are given as language-pack codes.
    /// </summary>
    public static partial class POSMessageBox
    {
        /// <summary>Asks a yes/no question; true for yes.</summary>
        public static bool ShowsQuestion(string messageCode, string titleCode)
        {
            return MessageBox.Show(LoginLanguage.Instance.GetValue(messageCode), LoginLanguage.Instance.GetValue(titleCode), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes;
        }
    }
}

namespace Retail.Object
{
    /// <summary>The programs' message box for texts given as they are.</summary>
    public static partial class UMessageBox
    {
        public static DialogResult Shows(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            return MessageBox.Show(text, caption, buttons, icon);
        }

        /// <summary>Logs the error and shows its message.</summary>
        public static void NotifyErrorStatus(System.Exception ex)
        {
            LoginSystem.Instance.WriteErrorLog(ex);
            MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }
}
