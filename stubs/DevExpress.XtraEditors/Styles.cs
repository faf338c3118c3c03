// Stands in for DevExpress XtraEditors' look-and-feel pieces: the style controller the editors share, the skin
// setting and a control's appearance (font), as plain settings the stand-in controls draw with.
using System.ComponentModel;
using System.Drawing;

namespace DevExpress.XtraEditors
{
    public class UserLookAndFeel
    {
        public string SkinName { get; set; }

        public bool UseDefaultLookAndFeel { get; set; } = true;
    }

    public class AppearanceOptions
    {
        public bool UseFont { get; set; }
    }

    public class AppearanceObject
    {
        public Font Font { get; set; }

        public Color ForeColor { get; set; }

        public Color BackColor { get; set; }

        public Image Image { get; set; }

        public DevExpress.Utils.TextOptions TextOptions { get; } = new DevExpress.Utils.TextOptions();

        public AppearanceOptions Options { get; } = new AppearanceOptions();
    }

    public class StyleController : Component, ISupportInitialize
    {
        public StyleController()
        {
        }

        public StyleController(IContainer container)
        {
            container.Add(this);
        }

        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }
}
