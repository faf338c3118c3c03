/*
 * Shows a modal dialog in place of the standard message box so that each button's caption can come
 * from the language pack and the message can be drawn in any colour. The buttons value picks the
 * list of DialogResults. A button is made for each one, captioned from the code at the same
 * position, and it returns its own result. The first button answers Enter and the last answers
 * Esc.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Retail.Object
{
    public static partial class UMessageBox
    {
        /// <summary>
        /// A message box whose buttons carry the texts of language-pack codes, in the order of the
        /// buttons (yes/OK/abort first, then no/retry, then cancel/ignore; an empty code keeps the
        /// button's own name), the message written in the given colour.
        /// </summary>
        public static DialogResult Shows(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, string firstCode, string secondCode, string thirdCode, Color textColor)
        {
            // The order of each array is the order the codes apply in, and the default case gives
            // a single OK button.
            DialogResult[] results;
            switch (buttons)
            {
                case MessageBoxButtons.OKCancel: results = new[] { DialogResult.OK, DialogResult.Cancel }; break;
                case MessageBoxButtons.AbortRetryIgnore: results = new[] { DialogResult.Abort, DialogResult.Retry, DialogResult.Ignore }; break;
                case MessageBoxButtons.YesNoCancel: results = new[] { DialogResult.Yes, DialogResult.No, DialogResult.Cancel }; break;
                case MessageBoxButtons.YesNo: results = new[] { DialogResult.Yes, DialogResult.No }; break;
                case MessageBoxButtons.RetryCancel: results = new[] { DialogResult.Retry, DialogResult.Cancel }; break;
                default: results = new[] { DialogResult.OK }; break;
            }
            // Codes are read by button index, so a code past the number of buttons is never used.
            string[] codes = { firstCode, secondCode, thirdCode };
            using (Form form = new Form { Text = caption, FormBorderStyle = FormBorderStyle.FixedDialog, StartPosition = FormStartPosition.CenterScreen,
                MinimizeBox = false, MaximizeBox = false, ShowInTaskbar = false, ClientSize = new Size(360, 140) })
            {
                form.Controls.Add(new Label { Text = text, ForeColor = textColor, Location = new Point(12, 12), Size = new Size(336, 80) });
                List<Button> list = new List<Button>();
                for (int i = 0; i < results.Length; i++)
                {
                    // Buttons are right-aligned in steps of 96: with three buttons the x values
                    // are 72, 168 and 264, and the last button ends at 354. An empty code falls
                    // back to the result's name, such as "Yes".
                    Button button = new Button { DialogResult = results[i], Size = new Size(90, 28), Location = new Point(360 - (results.Length - i) * 96, 100),
                        Text = string.IsNullOrEmpty(codes[i]) ? results[i].ToString() : LoginLanguage.Instance.GetValue(codes[i]) };
                    form.Controls.Add(button);
                    list.Add(button);
                }
                // With a single OK button, the accept and cancel buttons are the same button.
                form.AcceptButton = list[0];
                form.CancelButton = list[list.Count - 1];
                // ShowDialog returns the DialogResult of the button pressed, and the form is
                // disposed when the using block ends.
                return form.ShowDialog();
            }
        }
    }
}
