using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Retail.Object;

namespace Retail.Component.Base
{
    /// <summary>
    /// The programs' image button: a label showing ImageDefault, ImageMouseOver while the mouse is
    /// over it, ImageMouseDown while pressed (or checked, as a check button) and ImageDisable when
    /// disabled; each falls back to ImageDefault. Its text comes from the language pack by LanguageCode.
    /// </summary>
    public class UButtonImage : LabelControl
    {
        private Image imageDefault;
        private bool isChecked;
        private bool mouseOver;
        private bool mouseDown;

        public string LanguageCode { get; set; }
        public Color CurrentColor { get; set; }
        /// <summary>Clicks are raised on the UI thread.</summary>
        public bool IsAsyncCall { get; set; }
        public bool NoUseUserDefineChange { get; set; }
        public bool UserDefineChangeable { get; set; }
        /// <summary>A click toggles Checked.</summary>
        public bool UseCheckButton { get; set; }

        public bool AllowFocus
        {
            get { return GetStyle(ControlStyles.Selectable); }
            set { SetStyle(ControlStyles.Selectable, value); }
        }

        public Image ImageDefault { get { return imageDefault; } set { imageDefault = value; ShowImage(); } }
        public Image ImageMouseOver { get; set; }
        public Image ImageMouseDown { get; set; }
        public Image ImageDisable { get; set; }

        public bool Checked
        {
            get { return isChecked; }
            set { isChecked = value; ShowImage(); }
        }

        private void ShowImage()
        {
            Image image = !Enabled ? ImageDisable
                : mouseDown || isChecked ? ImageMouseDown
                : mouseOver ? ImageMouseOver
                : null;
            Appearance.Image = image ?? imageDefault ?? Appearance.Image;
            Invalidate();
        }

        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            if (!DesignMode && !string.IsNullOrEmpty(LanguageCode))
            {
                Text = LoginLanguage.Instance.GetValue(LanguageCode, Text);
            }
        }

        protected override void OnMouseEnter(EventArgs e) { mouseOver = true; ShowImage(); base.OnMouseEnter(e); }
        protected override void OnMouseLeave(EventArgs e) { mouseOver = false; ShowImage(); base.OnMouseLeave(e); }
        protected override void OnMouseDown(MouseEventArgs e) { mouseDown = e.Button == MouseButtons.Left; ShowImage(); base.OnMouseDown(e); }
        protected override void OnMouseUp(MouseEventArgs e) { mouseDown = false; ShowImage(); base.OnMouseUp(e); }
        protected override void OnEnabledChanged(EventArgs e) { ShowImage(); base.OnEnabledChanged(e); }

        protected override void OnClick(EventArgs e)
        {
            if (UseCheckButton) Checked = !Checked;
            base.OnClick(e);
        }
    }
}
