using System.Windows.Forms;

namespace ZENMETOR.Util
{
    /// <summary>
    /// The POS screens' Label; POSForm gives it the message text named by its Tag.
    /// </summary>
    public class POSLabel : Label
    {
    }
}
