// Stand-in for the BackOffice program (Retail.Main.BackOffice.exe), which is not part of this
// suite. DorriZo takes the BackOffice as installed when this program and the BackOffice set file
// lie beside it; run by hand, it opens an empty main window naming its database settings.
using System;
using System.IO;
using System.Windows.Forms;

namespace Retail.Main.BackOffice
{
    internal static class Program
    {
        [STAThread]
        private static void Main()
        {
            Application.EnableVisualStyles();
            string setFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "BackOffice.set");
            Form main = new Form
            {
                Text = "BackOffice",
                Width = 640,
                Height = 400,
            };
            main.Controls.Add(new Label
            {
                Dock = DockStyle.Fill,
                Text = File.Exists(setFile) ? "Settings: " + setFile : "No BackOffice.set beside the program.",
            });
            Application.Run(main);
        }
    }
}
