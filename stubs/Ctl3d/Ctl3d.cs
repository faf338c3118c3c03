// Stands in for the third-party Ctl3d control library: its 3-D controls as the plain WinForms controls they draw as.
using System.Windows.Forms;

namespace Ctl3d
{
    public class Ctl3dCheckBox : CheckBox { }

    public class Ctl3dLabel : Label { }

    public class Ctl3dPushButton : Button { }

    public class Ctl3dRadioButton : RadioButton { }

    /// <summary>Shape of a 3-D control; the callers only store it.</summary>
    public enum Shapes { }
}
