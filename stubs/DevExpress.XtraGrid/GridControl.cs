// Stand-in for DevExpress's grid (DevExpress.XtraGrid): the grid control, its grid view and the
// focused-row event the till's sales screen binds to, its columns and their sorting, as plain WinForms/.NET types. Only what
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

        /// <summary>The grid control showing this view; its data source holds the rows.</summary>
        public GridControl GridControl { get; set; }

        public DevExpress.XtraGrid.Columns.GridColumnCollection Columns { get; } = new DevExpress.XtraGrid.Columns.GridColumnCollection();

        public int RowCount
        {
            get { return Rows != null ? Rows.Count : 0; }
        }

        /// <summary>The row object at the focused handle; null when no row has the focus.</summary>
        public object GetFocusedRow()
        {
            return FocusedRowHandle >= 0 && FocusedRowHandle < RowCount ? Rows[FocusedRowHandle] : null;
        }

        private System.Collections.IList Rows
        {
            get { return GridControl == null ? null : GridControl.DataSource as System.Collections.IList; }
        }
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

namespace DevExpress.XtraGrid.Columns
{
    using System.Collections.ObjectModel;
    using DevExpress.Data;
    using DevExpress.Utils;

    /// <summary>A column of a grid view: the field it shows, whether and how it sorts.</summary>
    public class GridColumn
    {
        public string FieldName { get; set; }
        public ColumnSortOrder SortOrder { get; set; }
        public OptionsColumn OptionsColumn { get; } = new OptionsColumn();
    }

    public class OptionsColumn
    {
        public DefaultBoolean AllowSort { get; set; } = DefaultBoolean.Default;
    }

    public class GridColumnCollection : Collection<GridColumn>
    {
        /// <summary>The column showing the field; null when none does.</summary>
        public GridColumn ColumnByFieldName(string fieldName)
        {
            foreach (GridColumn column in this)
            {
                if (column.FieldName == fieldName) return column;
            }
            return null;
        }
    }
}

namespace DevExpress.Data
{
    public enum ColumnSortOrder
    {
        None,
        Ascending,
        Descending,
    }
}
