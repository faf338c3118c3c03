using System.Windows;

namespace NorsaBex
{
    /// <summary>
    /// Tells the user whom to contact about the licence.
    /// </summary>
    public partial class WPF_CONTACTS : Window
    {
        public WPF_CONTACTS()
        {
            InitializeComponent();
        }

        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }
    }
}
