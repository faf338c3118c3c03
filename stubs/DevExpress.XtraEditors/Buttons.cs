// Stands in for DevExpress XtraEditors' base control, push button and toggle button as plain WinForms controls:
// they draw as system buttons, click on mouse, Enter or Space, and use the appearance font where it is set.
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;

namespace DevExpress.XtraEditors
{
    public class BaseControl : Control
    {
        /// <summary>
        /// StyleController and LookAndFeel are only stored in this stub and never change how the
        /// control draws, unlike DevExpress, where both set the control's appearance.
        /// </summary>
        public StyleController StyleController { get; set; }

        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();
    }

    public class SimpleButton : BaseControl
    {
        private bool pressed;

        public SimpleButton()
        {
            SetStyle(ControlStyles.Selectable | ControlStyles.StandardClick | ControlStyles.ResizeRedraw, true);
        }

        public AppearanceObject Appearance { get; } = new AppearanceObject();

        protected virtual bool IsChecked => false;

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            Invalidate();
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left) { pressed = true; Focus(); Invalidate(); }
            base.OnMouseDown(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            pressed = false;
            Invalidate();
            base.OnMouseUp(e);
        }

        protected override void OnKeyUp(KeyEventArgs e)
        {
            base.OnKeyUp(e);
            if (e.KeyCode == Keys.Space || e.KeyCode == Keys.Return) OnClick(EventArgs.Empty);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            var state = !Enabled ? PushButtonState.Disabled : pressed || IsChecked ? PushButtonState.Pressed : PushButtonState.Normal;
            ButtonRenderer.DrawButton(e.Graphics, ClientRectangle, state);
            if (BackgroundImage != null) e.Graphics.DrawImage(BackgroundImage, ClientRectangle);
            var font = Appearance.Options.UseFont && Appearance.Font != null ? Appearance.Font : Font;
            TextRenderer.DrawText(e.Graphics, Text, font, ClientRectangle, Enabled ? ForeColor : SystemColors.GrayText,
                TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.WordBreak);
        }
    }

    public class CheckButton : SimpleButton
    {
        private bool isChecked;

        public event EventHandler CheckedChanged;

        public bool Checked
        {
            get { return isChecked; }
            set
            {
                if (isChecked == value) return;
                isChecked = value;
                Invalidate();
                CheckedChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        protected override bool IsChecked => isChecked;

        protected override void OnClick(EventArgs e)
        {
            Checked = !Checked;
            base.OnClick(e);
        }
    }
}
