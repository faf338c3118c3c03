using System.Windows.Forms;

namespace Retail.Object
{
    /// <summary>The till's message box shown from language-pack codes.</summary>
    public static partial class POSMessageBox
    {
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
}
