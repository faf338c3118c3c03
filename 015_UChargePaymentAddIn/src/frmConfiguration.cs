using System;
using System.Configuration;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace UChargePaymentAddIn
{
    /// <summary>
    /// Settings of the add-in, kept in its own DLL's .config file: the UCharge user, password, the
    /// two service URLs and the PIN pad port.
    /// </summary>
    public class frmConfiguration : Form
    {
        /// <summary>
        /// The order of this array sets the order of the rows, and boxes[i] always belongs to
        /// keys[i]. Each extra key adds one row and makes the dialog 32 pixels taller.
        /// </summary>
        private static readonly string[] keys = { "UserID", "Password", "UChargeURL", "UChargeURL2", "PinpadComportName" };

        /// <summary>
        /// The file is opened once, when the form is built. Save writes this same object back,
        /// including keys the form never shows.
        /// </summary>
        private readonly Configuration config = GetDllConfiguration(Assembly.GetExecutingAssembly());
        private readonly TextBox[] boxes = new TextBox[keys.Length];

        /// <summary>
        /// Opens the .config file beside the given assembly.
        /// </summary>
        public static Configuration GetDllConfiguration(Assembly assembly)
        {
            // When given a path, OpenExeConfiguration opens that path plus ".config", so "X.dll"
            // reads "X.dll.config".
            return ConfigurationManager.OpenExeConfiguration(assembly.Location);
        }

        public frmConfiguration()
        {
            Text = "UCharge Configuration";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            // 40 pixels of margin and buttons plus 32 per row: the five keys give a client height
            // of 200.
            ClientSize = new Size(420, 40 + keys.Length * 32);

            for (int i = 0; i < keys.Length; i++)
            {
                var label = new Label { Text = keys[i], TextAlign = ContentAlignment.MiddleLeft };
                label.SetBounds(8, 8 + i * 32, 130, 24);
                // A key missing from the file shows as an empty box instead of throwing.
                boxes[i] = new TextBox { Text = config.AppSettings.Settings[keys[i]]?.Value ?? string.Empty };
                boxes[i].SetBounds(140, 8 + i * 32, 270, 24);
                if (keys[i] == "Password") boxes[i].UseSystemPasswordChar = true;
                Controls.Add(label);
                Controls.Add(boxes[i]);
            }

            var btnSave = new Button { Text = "Save" };
            btnSave.SetBounds(254, 8 + keys.Length * 32, 75, 26);
            btnSave.Click += btnSave_Click;
            var btnCancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
            btnCancel.SetBounds(335, 8 + keys.Length * 32, 75, 26);
            Controls.Add(btnSave);
            Controls.Add(btnCancel);
            AcceptButton = btnSave;
            CancelButton = btnCancel;
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < keys.Length; i++)
            {
                // A key the file lacks is added here, so saving creates every key, even with empty
                // text.
                if (config.AppSettings.Settings[keys[i]] == null) config.AppSettings.Settings.Add(keys[i], boxes[i].Text);
                else config.AppSettings.Settings[keys[i]].Value = boxes[i].Text;
            }
            config.Save();
            // Set only after Save returns, so if Save throws the dialog stays open.
            DialogResult = DialogResult.OK;
        }
    }
}
