/*
 * A DevExpress SimpleButton for POS screens that carries an extra TagEx object and can swap its
 * background to a pressed-state image. While IMGLOCK is false, the MouseDown handler saves the
 * current BackgroundImage and shows CImage, and the MouseUp handler restores the saved one. With
 * IMGLOCK true, the default, the background is left alone. The constructor also turns on double
 * buffering and sets a 9-point Arial font.
 */
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using DevExpress.XtraEditors;

namespace UChargePaymentAddIn.Controls
{
    public class POSc1Button : SimpleButton
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Only suspends and resumes layout; no components are added, so components stays null and
        /// Dispose passes straight to the base.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.ResumeLayout(false);
        }

        #region 생성자
        public POSc1Button()
        {
            InitializeComponent();
            // Button Style
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint, true);
            this.UpdateStyles();
            this.Font = new Font("Arial", 9.0f);
            this.MouseDown += new MouseEventHandler(POSButton_MouseDown);
            this.MouseUp += new MouseEventHandler(POSButton_MouseUp);
        }
        #endregion

        #region 속성
        private object m_TagEx;

        [Category("POSProperty"), Description("Tag Extension")]
        public object TagEx
        {
            get { return m_TagEx; }
            set { m_TagEx = value; }
        }
        /// <summary>
        /// True by default, so the pressed-image swap stays off until a caller clears it.
        /// </summary>
        private bool m_imglock = true;
        [Category("POSProperty"), Description("Tag Extension")]
        public bool IMGLOCK
        {
            get { return m_imglock; }
            set { m_imglock = value; }
        }
        private System.Drawing.Image m_image;
        [Category("POSProperty"), Description("Clicked Image")]
        public Image CImage
        {
            get { return m_image; }
            set
            {
                m_image = value;
            }
        }
        /// <summary>
        /// Holds the background seen at MouseDown so MouseUp can put it back after CImage was
        /// shown.
        /// </summary>
        private System.Drawing.Image m_orgback;
        private void POSButton_MouseDown(object sender, MouseEventArgs e)
        {
            if (m_imglock == false)
            {
                m_orgback = this.BackgroundImage;
                this.BackgroundImage = m_image;
            }
        }
        private void POSButton_MouseUp(object sender, MouseEventArgs e)
        {
            if (m_imglock == false)
            {
                this.BackgroundImage = m_orgback;
            }
        }
        #endregion
    }
}
