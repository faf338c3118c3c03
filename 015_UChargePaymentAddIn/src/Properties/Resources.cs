using System.Drawing;

namespace UChargePaymentAddIn.Properties
{
    /// <summary>
    /// Blank placeholders for the images of Resources.resx, which is missing: the popup frame
    /// pieces and the card icon the screens draw.
    /// </summary>
    internal class Resources
    {
        private static Bitmap Blank(int width, int height)
        {
            return new Bitmap(width, height);
        }

        internal static Bitmap popup_top_left => Blank(16, 16);
        internal static Bitmap popup_top_center => Blank(16, 16);
        internal static Bitmap popup_top_right => Blank(16, 16);
        internal static Bitmap popup_center_left => Blank(16, 16);
        internal static Bitmap popup_center_right => Blank(16, 16);
        internal static Bitmap popup_bottom_left => Blank(16, 16);
        internal static Bitmap popup_bottom_center => Blank(16, 16);
        internal static Bitmap popup_bottom_right => Blank(16, 16);
        internal static Bitmap icon_credit_s => Blank(24, 24);
    }
}
