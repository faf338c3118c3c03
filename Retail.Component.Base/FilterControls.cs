/*
 * Holds the small filter controls a report form exposes to the auto mail: a date range, a code
 * search box, a till code box and a command bar with a store code. Each one wraps one or two plain
 * WinForms inputs and shows its value as a string property. FormControlsNames.SetControlPropreties
 * sets these properties by name through reflection, so renaming one changes what it can reach.
 */
using System.Windows.Forms;

namespace Retail.Component.Base
{
    /// <summary>A date range filter: start and end date ("yyyy-MM-dd").</summary>
    public class ucDateBetween : UserControl
    {
        private readonly DateTimePicker dtStart = new DateTimePicker { Format = DateTimePickerFormat.Short, Width = 100 };
        /// <summary>
        /// The end picker starts 10 pixels to the right of the 100-pixel-wide start picker, so both
        /// sit on one row. The control's height is one picker high to match.
        /// </summary>
        private readonly DateTimePicker dtEnd = new DateTimePicker { Format = DateTimePickerFormat.Short, Width = 100, Left = 110 };

        public ucDateBetween()
        {
            Controls.Add(dtStart);
            Controls.Add(dtEnd);
            Height = dtStart.Height;
        }

        public string StartDate
        {
            get { return dtStart.Value.ToString("yyyy-MM-dd"); }
            // DateUtil parses the string. A date outside the picker's MinDate to MaxDate range
            // makes DateTimePicker throw ArgumentOutOfRangeException.
            set { dtStart.Value = Retail.Util.DateUtil.Instance.ToDateTime(value); }
        }

        public string EndDate
        {
            get { return dtEnd.Value.ToString("yyyy-MM-dd"); }
            set { dtEnd.Value = Retail.Util.DateUtil.Instance.ToDateTime(value); }
        }
    }

    /// <summary>A code search box: the customer, store, employee or vendor code it is set to find.</summary>
    public class ucCustomerSearch_Simple : UserControl
    {
        private readonly TextBox txtCode = new TextBox();

        public ucCustomerSearch_Simple()
        {
            Controls.Add(txtCode);
            Height = txtCode.Height;
        }

        /// <summary>
        /// These flags are only stored; nothing in this control reads them.
        /// </summary>
        public bool IsUseStore { get; set; }
        public bool IsUseEmployee { get; set; }
        public bool IsUseVendor { get; set; }

        public string CustomerCode
        {
            get { return txtCode.Text; }
            // A null code is stored as an empty string, so the getter never returns null.
            set { txtCode.Text = value ?? string.Empty; }
        }
    }

    /// <summary>A till (POS unit) filter.</summary>
    public class ucQuickFindPOS : UserControl
    {
        private readonly TextBox txtCode = new TextBox();

        public ucQuickFindPOS()
        {
            Controls.Add(txtCode);
            Height = txtCode.Height;
        }

        public string POSUnitCode
        {
            get { return txtCode.Text; }
            set { txtCode.Text = value ?? string.Empty; }
        }
    }
}

namespace Retail.Component.Extend
{
    /// <summary>The command bar of a report screen, with the store it reports on.</summary>
    public class ucCommandBarExt : UserControl
    {
        private readonly TextBox txtStore = new TextBox();

        public ucCommandBarExt()
        {
            Controls.Add(txtStore);
            Height = txtStore.Height;
        }

        public string StoreCode
        {
            get { return txtStore.Text; }
            set { txtStore.Text = value ?? string.Empty; }
        }
    }
}
