/*
 * Adds to POSMessageBox an OK-only information box whose message and title are both read through
 * LoginLanguage.Instance.
 */
using System.Windows.Forms;

namespace Retail.Object
{
    public static partial class POSMessageBox
    {
        /// <summary>Shows an information message; texts are language-pack codes.</summary>
        public static void ShowsInfomation(string messageCode, string titleCode)
        {
            // A code missing from the pack, or with empty text, is shown as the code itself, since
            // GetValue falls back to it.
            MessageBox.Show(LoginLanguage.Instance.GetValue(messageCode), LoginLanguage.Instance.GetValue(titleCode), MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
    }
}
