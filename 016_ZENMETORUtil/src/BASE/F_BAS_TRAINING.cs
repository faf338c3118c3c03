using System.Drawing;
using System.Windows.Forms;

namespace ZENMETOR.Util.BASE
{
    /// <summary>
    /// Small notice shown beside a form while the program runs against the training database.
    /// </summary>
    public class F_BAS_TRAINING : Form
    {
        public F_BAS_TRAINING(Point location)
        {
            FormBorderStyle = FormBorderStyle.None;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.Manual;
            Location = location;
            Size = new Size(160, 40);
            BackColor = Color.Red;
            Controls.Add(new Label
            {
                Text = "TRAINING MODE",
                Dock = DockStyle.Fill,
                ForeColor = Color.White,
                Font = new Font("Arial", 11F, FontStyle.Bold),
                TextAlign = ContentAlignment.MiddleCenter
            });
        }
    }
}
