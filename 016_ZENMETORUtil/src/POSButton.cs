using System.Drawing;
using System.Windows.Forms;

namespace ZENMETOR.Util
{
    /// <summary>
    /// The POS screens' Button; POSForm gives it the message text named by its Tag. Like POSc1Button it
    /// carries TagEx and, while IMGLOCK is cleared, shows CImage as its background when held down.
    /// </summary>
    public class POSButton : Button
    {
        private Image m_orgback;

        public object TagEx { get; set; }

        public bool IMGLOCK { get; set; } = true;

        public Image CImage { get; set; }

        /// <summary>Whether the button is laid out for the POS screens (as POSGrid's busepos).</summary>
        public bool usepos { get; set; }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            if (!IMGLOCK)
            {
                m_orgback = BackgroundImage;
                BackgroundImage = CImage;
            }
            base.OnMouseDown(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            if (!IMGLOCK)
                BackgroundImage = m_orgback;
            base.OnMouseUp(e);
        }
    }
}
