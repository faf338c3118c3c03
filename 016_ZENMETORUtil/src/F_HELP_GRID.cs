using System;
using System.Drawing;
using System.Windows.Forms;

namespace ZENMETOR.Util
{
    /// <summary>
    /// Find box for a grid: each search moves the grid to the next row whose cell in the current
    /// column contains the text, wrapping at the end.
    /// </summary>
    public class F_HELP_GRID : Form
    {
        private readonly POSGrid grid;
        private readonly TextBox txtFind = new TextBox();

        public F_HELP_GRID(POSGrid grid)
        {
            this.grid = grid;
            Text = "Find";
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(300, 44);
            txtFind.SetBounds(8, 10, 200, 24);
            var btnFind = new Button { Text = "Find" };
            btnFind.SetBounds(214, 8, 78, 28);
            btnFind.Click += btnFind_Click;
            Controls.Add(txtFind);
            Controls.Add(btnFind);
            AcceptButton = btnFind;
        }

        private void btnFind_Click(object sender, EventArgs e)
        {
            int col = grid.Col < 0 ? grid.Cols.Fixed : grid.Col;
            int found = grid.FindRow(txtFind.Text, Math.Max(grid.Row + 1, grid.Rows.Fixed), col, false, false, true);
            if (found >= 0) grid.Row = found;
        }
    }
}
