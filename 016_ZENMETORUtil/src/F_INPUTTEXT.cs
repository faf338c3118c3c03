using System;
using System.Drawing;
using System.Windows.Forms;

namespace ZENMETOR.Util
{
    /// <summary>
    /// Text input dialog: OK leaves the typed text in RES.
    /// </summary>
    public class F_INPUTTEXT : Form
    {
        private readonly TextBox txtInput = new TextBox();

        public F_INPUTTEXT()
        {
            Text = "Input";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(360, 80);
            txtInput.SetBounds(8, 10, 344, 24);
            var btnOk = new Button { Text = "OK" };
            btnOk.SetBounds(196, 44, 75, 28);
            // RES changes only on OK. Cancel leaves it empty.
            btnOk.Click += (s, e) => { RES = txtInput.Text; DialogResult = DialogResult.OK; };
            var btnCancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
            btnCancel.SetBounds(277, 44, 75, 28);
            Controls.AddRange(new Control[] { txtInput, btnOk, btnCancel });
            AcceptButton = btnOk;
            CancelButton = btnCancel;
        }

        /// <summary>
        /// Never null: it starts empty and takes the box's text on OK.
        /// </summary>
        public string RES { get; private set; } = string.Empty;
    }
}
