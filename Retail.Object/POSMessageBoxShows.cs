using System.Windows.Forms;

namespace Retail.Object
{
    /// <summary>The till's message box: the kinds of box, shown from texts or from language-pack codes.</summary>
    public static partial class POSMessageBox
    {
        /// <summary>The kind of box: its buttons and icon.</summary>
        public enum E_MessageType
        {
            Normal,
            OK,
            Error,
            ERROR = Error,
            Information,
            Infomation = Information,
            QUESTION1,
            YESNO,
            YesNoCancel1,
        }

        public static DialogResult Shows(string text, string caption, E_MessageType messageType)
        {
            MessageBoxButtons buttons = MessageBoxButtons.OK;
            MessageBoxIcon icon = MessageBoxIcon.None;
            switch (messageType)
            {
                case E_MessageType.Error: icon = MessageBoxIcon.Error; break;
                case E_MessageType.Information: icon = MessageBoxIcon.Information; break;
                case E_MessageType.QUESTION1: buttons = MessageBoxButtons.YesNo; icon = MessageBoxIcon.Question; break;
                case E_MessageType.YESNO: buttons = MessageBoxButtons.YesNo; icon = MessageBoxIcon.Question; break;
                case E_MessageType.YesNoCancel1: buttons = MessageBoxButtons.YesNoCancel; icon = MessageBoxIcon.Question; break;
            }
            return MessageBox.Show(text, caption, buttons, icon);
        }

        public static DialogResult ShowsCode(string messageCode, string titleCode, E_MessageType messageType)
        {
            return Shows(LoginLanguage.Instance.GetValue(messageCode), LoginLanguage.Instance.GetValue(titleCode), messageType);
        }

        public static void ShowsError(string messageCode)
        {
            Shows(LoginLanguage.Instance.GetValue(messageCode), Application.ProductName, E_MessageType.Error);
        }

        public static void ShowsInfomation(string messageCode, string titleCode)
        {
            ShowsCode(messageCode, titleCode, E_MessageType.Information);
        }

        /// <summary>Asks yes/no/cancel: 0 for yes, 1 for no, 2 for cancel.</summary>
        public static int ShowsQuestion1(string messageCode, string titleCode)
        {
            switch (ShowsCode(messageCode, titleCode, E_MessageType.YesNoCancel1))
            {
                case DialogResult.Yes: return 0;
                case DialogResult.No: return 1;
                default: return 2;
            }
        }
    }
}
