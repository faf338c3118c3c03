using System.Windows.Forms;

namespace ZENMETOR.Util
{
    /// <summary>
    /// The POS screens' CheckBox; POSForm gives it the message text named by its Tag.
    /// </summary>
    public class POSCHKButton : CheckBox
    {
    }
}
