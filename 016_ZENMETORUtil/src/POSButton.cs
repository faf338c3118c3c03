using System.Windows.Forms;

namespace ZENMETOR.Util
{
    /// <summary>
    /// The POS screens' Button; POSForm gives it the message text named by its Tag.
    /// </summary>
    public class POSButton : Button
    {
    }
}
