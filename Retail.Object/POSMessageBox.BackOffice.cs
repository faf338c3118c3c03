using System.Windows.Forms;

namespace Retail.Object
{
    public static partial class POSMessageBox
    {
        /// <summary>The kind of a till message box: its buttons and icon.</summary>
        public enum E_MessageType
        {
            OK,
            YESNO,
            YesNoCancel1,
            Normal,
            Error,
            ERROR = Error,
            Information,
            Infomation = Information,
            QUESTION1,
        }

        public static DialogResult Shows(string message, string title, E_MessageType messageType)
        {
            MessageBoxButtons buttons = messageType == E_MessageType.YESNO || messageType == E_MessageType.QUESTION1 ? MessageBoxButtons.YesNo
                : messageType == E_MessageType.YesNoCancel1 ? MessageBoxButtons.YesNoCancel : MessageBoxButtons.OK;
            MessageBoxIcon icon = messageType == E_MessageType.Error ? MessageBoxIcon.Error
                : messageType == E_MessageType.Normal ? MessageBoxIcon.None
                : buttons == MessageBoxButtons.OK ? MessageBoxIcon.Information : MessageBoxIcon.Question;
            return MessageBox.Show(message, title, buttons, icon);
        }

        /// <summary>Shows the text of a language-pack code as an error.</summary>
        public static void ShowsError(string messageCode)
        {
            MessageBox.Show(LoginLanguage.Instance.GetValue(messageCode), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        public static void SaveOKMessage()
        {
            UMessageBox.SaveOKMessage();
        }
    }

    public static partial class UMessageBox
    {
        /// <summary>The last argument is whether the box stays on top of every window.</summary>
        public static DialogResult Shows(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, bool topMost)
        {
            if (!topMost)
            {
                return MessageBox.Show(text, caption, buttons, icon);
            }
            using (Form owner = new Form { TopMost = true })
            {
                return MessageBox.Show(owner, text, caption, buttons, icon);
            }
        }

        /// <summary>Asks whether to delete; true for yes.</summary>
        public static bool DeleteMessage()
        {
            return MessageBox.Show(LoginLanguage.Instance.GetValue("DeleteMessage", "Delete the selected row?"), Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes;
        }

        public static void SaveOKMessage()
        {
            MessageBox.Show(LoginLanguage.Instance.GetValue("SaveOKMessage", "Saved."), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>Shows the text of a language-pack code as an error.</summary>
        public static void ErrorMessage(string messageCode)
        {
            MessageBox.Show(LoginLanguage.Instance.GetValue(messageCode), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>Shows the text of a language-pack code as a warning, with more text after it when given.</summary>
        public static void WarningMessage(string messageCode, string addText)
        {
            MessageBox.Show(LoginLanguage.Instance.GetValue(messageCode) + addText, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }
    }
}
