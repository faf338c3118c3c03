using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace ZENMETOR.Util
{
    /// <summary>
    /// Lookup dialog: lists the first table of the data set, starting on the first row whose
    /// HCODE contains the keyword. OK adds every value of the chosen row to the result list.
    /// </summary>
    public class F_HELP : Form
    {
        private readonly POSGrid grdHelp = new POSGrid();
        private readonly DataSet ds;
        private readonly ArrayList resal;

        public F_HELP(string title, DataSet ds, ArrayList resal, string keyword, Dictionary<string, string> captionList)
        {
            this.ds = ds;
            this.resal = resal;
            Text = title;
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(600, 400);
            // Lets Enter and Escape reach the form's KeyDown while the grid has focus.
            KeyPreview = true;

            grdHelp.Dock = DockStyle.Fill;
            grdHelp.busepos = true;
            Controls.Add(grdHelp);
            if (captionList != null) grdHelp.FillGrid(ds, captionList); else grdHelp.FillGrid(ds);

            int hcode = grdHelp.Cols.IndexOf("HCODE");
            // Grid row numbers are one above table row indexes (Choose reads Row - 1), so the
            // search starts at row 1.
            int start = hcode >= 0 && !string.IsNullOrEmpty(keyword) ? grdHelp.FindRow(keyword, 1, hcode, false, false, false) : -1;
            // With no keyword, no HCODE column or no match, the first data row is selected, if
            // there is one.
            if (start < 0 && grdHelp.Rows.Count > 1) start = 1;
            if (start > 0) grdHelp.Row = start;

            grdHelp.DoubleClick += (s, e) => Choose();
            KeyDown += F_HELP_KeyDown;
        }

        private void F_HELP_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return) Choose();
            else if (e.KeyCode == Keys.Escape) DialogResult = DialogResult.Cancel;
        }

        private void Choose()
        {
            // Without a data row selected, nothing is added and the dialog stays open.
            if (grdHelp.Row < 1) return;
            // Values are added in column order after whatever the caller's list already holds.
            foreach (object value in ds.Tables[0].Rows[grdHelp.Row - 1].ItemArray)
                resal.Add(value);
            DialogResult = DialogResult.OK;
        }
    }
}
