using System.Windows.Forms;

namespace ZENMETOR.Util
{
    /// <summary>
    /// The POS screens' RadioButton; POSForm gives it the message text named by its Tag.
    /// </summary>
    public class POSRadioButton : RadioButton
    {
    }
}
