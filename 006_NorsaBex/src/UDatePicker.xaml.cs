/*
 * User control that hosts a date picker and hands that picker straight to callers.
 */
using System.Windows;
using System.Windows.Controls;

namespace NorsaBex
{
    /// <summary>
    /// Interaction logic for UDatePicker.xaml
    /// </summary>
    public partial class UDatePicker : UserControl
    {   
        /// <summary>
        /// Returns the inner picker itself, so callers' changes affect the displayed control.
        /// </summary>
        public DatePicker datePicker { get { return ucDatePicker; } }
        public UDatePicker()
        {
            InitializeComponent();
        }
    }
}
