// Stands in for DevExpress Utils' text options of an appearance: how a control's text is aligned, as the
// TextFormatFlags the stand-in controls draw with.
using System.Windows.Forms;

namespace DevExpress.Utils
{
    public enum HorzAlignment
    {
        Default,
        Near,
        Center,
    }

    public enum VertAlignment
    {
        Default,
        Center,
    }

    public class TextOptions
    {
        public HorzAlignment HAlignment { get; set; }

        public VertAlignment VAlignment { get; set; }

        /// <summary>The alignment as drawing flags; Default is left and top.</summary>
        public TextFormatFlags Flags
        {
            get
            {
                TextFormatFlags flags = TextFormatFlags.WordBreak;
                if (HAlignment == HorzAlignment.Center) flags |= TextFormatFlags.HorizontalCenter;
                if (VAlignment == VertAlignment.Center) flags |= TextFormatFlags.VerticalCenter;
                return flags;
            }
        }
    }
}

namespace DevExpress.Utils
{
    /// <summary>A setting that is on, off, or left to the default.</summary>
    public enum DefaultBoolean
    {
        True,
        False,
        Default,
    }
}
