// Stands in for ComponentOne's C1Input button: a plain WinForms button carrying the visual-style setting its callers set.
using System.Windows.Forms;

namespace C1.Win.C1Input
{
    public enum VisualStyle
    {
        Office2007Blue
    }

    public class C1Button : Button
    {
        public VisualStyle VisualStyle { get; set; }
        public VisualStyle VisualStyleBaseStyle { get; set; }
    }
}
