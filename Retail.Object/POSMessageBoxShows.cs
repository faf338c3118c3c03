using System.Windows.Forms;

namespace Retail.Object
{
    /// <summary>The till's message box shown from language-pack codes.</summary>
    public static partial class POSMessageBox
    {
        public static DialogResult Shows(string text, string caption)
        {
            return Shows(text, caption, E_MessageType.OK);
        }

        public static DialogResult ShowsCode(string messageCode, string titleCode, E_MessageType messageType)
        {
            return Shows(LoginLanguage.Instance.GetValue(messageCode), LoginLanguage.Instance.GetValue(titleCode), messageType);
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

    /// <summary>The programs' message box for errors and for questions given as language-pack codes.</summary>
    public static partial class UMessageBox
    {
        /// <summary>Shows the message of an error.</summary>
        public static DialogResult Shows(System.Exception ex)
        {
            return MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        /// <summary>Asks a yes/no question; true for yes.</summary>
        public static bool QuestionMessage(string messageCode, string titleCode)
        {
            return MessageBox.Show(LoginLanguage.Instance.GetValue(messageCode), LoginLanguage.Instance.GetValue(titleCode), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes;
        }
    }
}
