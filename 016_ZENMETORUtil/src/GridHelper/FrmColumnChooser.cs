using System;
using System.Windows.Forms;

namespace ZENMETOR.Util.GridHelper
{
    /// <summary>
    /// Lets the user tick which grid columns show. Columns marked NotDisplayable are not offered.
    /// </summary>
    public class FrmColumnChooser : Form
    {
        private readonly CheckedListBox lstColumns = new CheckedListBox();
        private readonly Button btnOk = new Button();
        private readonly Button btnCancel = new Button();
        private GridColumnSettingCollection gridColumnSetting;

        public FrmColumnChooser()
        {
            Text = "Choose Columns";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new System.Drawing.Size(260, 320);
            lstColumns.SetBounds(8, 8, 244, 264);
            lstColumns.CheckOnClick = true;
            btnOk.SetBounds(96, 280, 75, 28);
            btnOk.Text = "OK";
            btnOk.Click += btnOk_Click;
            btnCancel.SetBounds(177, 280, 75, 28);
            btnCancel.Text = "Cancel";
            btnCancel.DialogResult = DialogResult.Cancel;
            Controls.AddRange(new Control[] { lstColumns, btnOk, btnCancel });
            AcceptButton = btnOk;
            CancelButton = btnCancel;
        }

        public GridColumnSettingCollection GridColumnSetting
        {
            get { return gridColumnSetting; }
            set
            {
                gridColumnSetting = value;
                lstColumns.Items.Clear();
                // Null leaves the list empty, so OK then changes no setting.
                if (value == null) return;
                foreach (GridColumnSetting setting in value.GridColumnSettings)
                {
                    // Hidden settings get no item, so OK never touches their Shown.
                    if (setting.NotDisplayable) continue;
                    // The box starts ticked from Shown.
                    lstColumns.Items.Add(new ColumnItem(setting), setting.Shown);
                }
            }
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // Items match settings by position in the list. The ticks are written into the
            // caller's setting objects only here, so Cancel leaves every Shown as it was.
            for (int i = 0; i < lstColumns.Items.Count; i++)
                ((ColumnItem)lstColumns.Items[i]).Setting.Shown = lstColumns.GetItemChecked(i);
            DialogResult = DialogResult.OK;
        }

        private class ColumnItem
        {
            public ColumnItem(GridColumnSetting setting)
            {
                Setting = setting;
            }

            public GridColumnSetting Setting { get; }

            /// <summary>
            /// Falls back to ColumnName when Text is null or empty.
            /// </summary>
            public override string ToString() => string.IsNullOrEmpty(Setting.Text) ? Setting.ColumnName : Setting.Text;
        }
    }
}
