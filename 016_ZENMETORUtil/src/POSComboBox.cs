using System.Windows.Forms;

namespace ZENMETOR.Util
{
    /// <summary>
    /// The POS screens' drop-down list. POSForm fills it from the message codes in its Tag, or
    /// calls init when it has none.
    /// </summary>
    public class POSComboBox : ComboBox
    {
        public POSComboBox()
        {
            DropDownStyle = ComboBoxStyle.DropDownList;
        }

        /// <summary>
        /// Selects the first item, where there is one.
        /// </summary>
        public void init()
        {
            if (Items.Count > 0) SelectedIndex = 0;
        }
    }
}
