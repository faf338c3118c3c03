using System.Windows.Forms;

namespace ZENMETOR.Util
{
    /// <summary>
    /// The POS screens' DateTimePicker; POSForm gives it the message text named by its Tag.
    /// </summary>
    public class POSDTPicker : DateTimePicker
    {
    }
}
