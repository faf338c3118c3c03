// Stand-in for DevExpress's grid (DevExpress.XtraGrid): the grid control, its grid view and the
// focused-row event the till's sales screen binds to, as plain WinForms/.NET types. Only what
// the callers name.
using System;
using System.Windows.Forms;

namespace DevExpress.XtraGrid
{
    /// <summary>The grid control: a plain WinForms control holding its data source.</summary>
    public class GridControl : UserControl
    {
        public object DataSource { get; set; }
    }
}

namespace DevExpress.XtraGrid.Views.Grid
{
    /// <summary>The view of a grid control: which row has the focus.</summary>
    public class GridView
    {
        public int FocusedRowHandle { get; set; }
    }
}

namespace DevExpress.XtraGrid.Views.Base
{
    public class FocusedRowChangedEventArgs : EventArgs
    {
        public FocusedRowChangedEventArgs(int prevFocusedRowHandle, int focusedRowHandle)
        {
            PrevFocusedRowHandle = prevFocusedRowHandle;
            FocusedRowHandle = focusedRowHandle;
        }

        public int PrevFocusedRowHandle { get; }
        public int FocusedRowHandle { get; }
    }
}
