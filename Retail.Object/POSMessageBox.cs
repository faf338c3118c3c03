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

        /// <summary>The kinds of message: the buttons and icon the box shows.</summary>
        public enum E_MessageType
        {
            Normal,
            OK,
            Information,
            Error,
            ERROR,
            YESNO,
            QUESTION1,
            YesNoCancel1,
        }

        /// <summary>Shows a text as it is with an OK button.</summary>
        public static DialogResult Shows(string text, string caption)
        {
            return Shows(text, caption, E_MessageType.OK);
        }

        /// <summary>Shows a text as it is, with the buttons and icon of its kind.</summary>
        public static DialogResult Shows(string text, string caption, E_MessageType messageType)
        {
            MessageBoxButtons buttons = MessageBoxButtons.OK;
            MessageBoxIcon icon = MessageBoxIcon.None;
            switch (messageType)
            {
                case E_MessageType.Information:
                    icon = MessageBoxIcon.Information;
                    break;
                case E_MessageType.Error:
                case E_MessageType.ERROR:
                    icon = MessageBoxIcon.Error;
                    break;
                case E_MessageType.YESNO:
                case E_MessageType.QUESTION1:
                    buttons = MessageBoxButtons.YesNo;
                    icon = MessageBoxIcon.Question;
                    break;
                case E_MessageType.YesNoCancel1:
                    buttons = MessageBoxButtons.YesNoCancel;
                    icon = MessageBoxIcon.Question;
                    break;
            }
            return MessageBox.Show(text, caption, buttons, icon);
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
