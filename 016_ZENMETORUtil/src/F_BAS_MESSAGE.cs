using System;
using System.Drawing;
using System.Windows.Forms;

namespace ZENMETOR.Util
{
    /// <summary>
    /// Message dialog: a title, a message and the buttons MsgBtn names. ShowDialog returns the
    /// button pressed.
    /// </summary>
    public class F_BAS_MESSAGE : Form
    {
        /// <summary>
        /// Shows only an OK button.
        /// </summary>
        public F_BAS_MESSAGE(string title, string message)
            : this(title, message, MsgBtn.OK)
        {
        }

        public F_BAS_MESSAGE(string title, string message, MsgBtn buttons)
        {
            Text = title;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            MinimizeBox = false;
            MaximizeBox = false;
            ClientSize = new Size(400, 180);

            var lblMessage = new Label { Text = message, AutoEllipsis = true, TextAlign = ContentAlignment.MiddleCenter };
            lblMessage.SetBounds(12, 12, 376, 112);
            Controls.Add(lblMessage);

            DialogResult[] results;
            switch (buttons)
            {
                case MsgBtn.YesNo: results = new[] { DialogResult.Yes, DialogResult.No }; break;
                case MsgBtn.YesNoCancel: results = new[] { DialogResult.Yes, DialogResult.No, DialogResult.Cancel }; break;
                case MsgBtn.OKCancel: results = new[] { DialogResult.OK, DialogResult.Cancel }; break;
                // Any other MsgBtn value, OK included, gets the single OK button.
                default: results = new[] { DialogResult.OK }; break;
            }

            // The buttons are right-aligned, each taking 96 pixels (90 wide plus a 6 gap). Three
            // buttons start at 400 - 12 - 288 = 100.
            int left = ClientSize.Width - 12 - results.Length * 96;
            foreach (var result in results)
            {
                // The caption is the enum name, for example "Yes".
                var button = new Button { Text = result.ToString(), DialogResult = result };
                button.SetBounds(left, 136, 90, 32);
                Controls.Add(button);
                left += 96;
                // The first button (OK or Yes) answers Enter. The last No or Cancel answers
                // Escape, so in YesNoCancel that is Cancel.
                if (AcceptButton == null) AcceptButton = button;
                if (result == DialogResult.Cancel || result == DialogResult.No) CancelButton = button;
            }
        }
    }
}
