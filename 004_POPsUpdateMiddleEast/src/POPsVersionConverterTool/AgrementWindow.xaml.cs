/*
 * Dialog window: the agree button sets DialogResult to true, which closes a window opened with
 * ShowDialog, while cancel closes it without a result, so ShowDialog returns false.
 */
using System.Windows;
using System.Windows.Controls;

namespace POPsVersionConverterTool
{
    /// <summary>
    /// Interaction logic for AgrementWindow.xaml
    /// </summary>
    public partial class AgrementWindow : Window
    {
        public AgrementWindow()
        {
            InitializeComponent();
        }

        private void btn_agree_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = true;
        }

        private void btn_cancel_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
    }
}
