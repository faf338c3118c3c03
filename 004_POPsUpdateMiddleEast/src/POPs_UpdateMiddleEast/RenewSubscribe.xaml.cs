/*
 * Movable window with a close button: pressing the left mouse button anywhere on it drags it, and
 * its text-change handler does nothing.
 */
using Retail.Object;
using Retail.DataLayer;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Retail.Util;
using NorsaBex.Helper;
using POPsAuthService.Models;

namespace POPs_UpdateMiddleEast
{
    public partial class RenewSubscribe : Window
    {
        public RenewSubscribe()
        {
            InitializeComponent();
            this.MouseDown += Window_MouseDown;
        }

        private void Window_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // DragMove throws unless the left button is pressed, so other buttons are filtered out
            // first.
            if (e.ChangedButton == MouseButton.Left) this.DragMove();
        }

        private void textBox_TextChanged(object sender, TextChangedEventArgs e)
        {

        }

        private void closeButton_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
    }
}
