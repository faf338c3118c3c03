// Stands in for ComponentOne's C1FlexGrid: a plain WinForms control holding a grid of cells (fixed header rows and
// columns, named columns, cell styles, data binding to a DataTable), drawing it, selecting rows and saving it for Excel.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Security;
using System.Text;
using System.Windows.Forms;

namespace C1.Win.C1FlexGrid
{
    public class C1FlexGrid : Control, ISupportInitialize
    {
        private readonly Dictionary<Tuple<Row, Column>, CellStyle> cellStyles = new Dictionary<Tuple<Row, Column>, CellStyle>();
        private object dataSource;
        private bool redraw = true;
        private int row = -1;
        private int col = -1;
        private Point mouse;

        public C1FlexGrid()
        {
            Styles = new CellStyleCollection();
            Cols = new ColumnCollection(this);
            Rows = new RowCollection(this);
            Cols.Count = 1;
            Rows.Count = 1;
            SetStyle(ControlStyles.Selectable, true);
        }

        public ColumnCollection Cols { get; }

        public RowCollection Rows { get; }

        public CellStyleCollection Styles { get; }

        /// <summary>
        /// AllowDragging, AllowResizing, AllowSorting, AllowEditing, EditOptions, FocusRect,
        /// KeyActionEnter and VisualStyle are only stored and change nothing here; in C1FlexGrid
        /// they govern dragging, resizing, sorting, in-cell editing, the focus rectangle, the Enter
        /// key and themed drawing.
        /// </summary>
        public AllowDraggingEnum AllowDragging { get; set; }

        public AllowResizingEnum AllowResizing { get; set; }

        public AllowSortingEnum AllowSorting { get; set; }

        public bool AllowEditing { get; set; } = true;

        public EditFlags EditOptions { get; set; }

        public Util.BaseControls.BorderStyleEnum BorderStyle { get; set; }

        public bool ExtendLastCol { get; set; }

        public FocusRectEnum FocusRect { get; set; }

        public KeyActionEnum KeyActionEnter { get; set; } = KeyActionEnum.MoveDown;

        public SelectionModeEnum SelectionMode { get; set; }

        public VisualStyle VisualStyle { get; set; }

        /// <summary>The designer's layout string for the columns; kept as given.</summary>
        public string ColumnInfo { get; set; }

        /// <summary>The designer's style string; kept as given.</summary>
        public string StyleInfo { get; set; }

        public event EventHandler SelChange;

        public event ListChangedEventHandler AfterDataRefresh;

        public bool Redraw
        {
            get { return redraw; }
            set { redraw = value; if (value) Invalidate(); }
        }

        public object this[int row, int col]
        {
            get { return GetData(row, col); }
            set { SetData(row, col, value); }
        }

        public object this[int row, string colName]
        {
            get { return GetData(row, Cols[colName].Index); }
            set { SetData(row, Cols[colName].Index, value); }
        }

        public object GetData(int row, int col) => Rows[row].Get(Cols[col]);

        public bool SetData(int row, int col, object data)
        {
            Rows[row].Set(Cols[col], data);
            if (redraw) Invalidate();
            return true;
        }

        /// <summary>Adds a row holding the items in column order, from the first column on.</summary>
        public Row AddItem(params object[] items)
        {
            var newRow = Rows.Add();
            for (int c = 0; c < items.Length && c < Cols.Count; c++)
                newRow.Set(Cols[c], items[c]);
            if (redraw) Invalidate();
            return newRow;
        }

        public CellRange GetCellRange(int r1, int c1, int r2, int c2)
        {
            if (r1 < 0 || r2 >= Rows.Count || c1 < 0 || c2 >= Cols.Count || r2 < 0 || c2 < 0 || r1 >= Rows.Count || c1 >= Cols.Count)
                throw new ArgumentException("Invalid cell range.");
            return new CellRange(this, r1, c1, r2, c2);
        }

        internal CellStyle GetCellStyle(int r, int c)
        {
            CellStyle style;
            return cellStyles.TryGetValue(Tuple.Create(Rows[r], Cols[c]), out style) ? style : null;
        }

        internal void SetCellStyle(int r, int c, CellStyle style)
        {
            var key = Tuple.Create(Rows[r], Cols[c]);
            if (style == null) cellStyles.Remove(key); else cellStyles[key] = style;
        }

        /// <summary>Binds to a DataTable or DataView: one column per table column, one row per record.</summary>
        public object DataSource
        {
            get { return dataSource; }
            // Copies the table's values into the cells once: later changes to the table don't show
            // and edits don't flow back. A source other than a DataTable or DataView leaves the
            // cells as they were, whereas C1FlexGrid stays bound to any list source.
            set
            {
                dataSource = value;
                DataTable table = value as DataTable ?? (value as DataView)?.ToTable();
                if (table != null)
                {
                    bool was = redraw;
                    redraw = false;
                    Rows.Count = Rows.Fixed;
                    Cols.Count = Cols.Fixed + table.Columns.Count;
                    for (int i = 0; i < table.Columns.Count; i++)
                    {
                        var column = Cols[Cols.Fixed + i];
                        column.Name = table.Columns[i].ColumnName;
                        column.Caption = table.Columns[i].Caption;
                        column.DataType = table.Columns[i].DataType;
                    }
                    foreach (DataRow dr in table.Rows)
                    {
                        var newRow = Rows.Add();
                        for (int i = 0; i < table.Columns.Count; i++)
                            newRow.Set(Cols[Cols.Fixed + i], dr.IsNull(i) ? null : dr[i]);
                    }
                    redraw = was;
                }
                AfterDataRefresh?.Invoke(this, new ListChangedEventArgs(ListChangedType.Reset, -1));
                Invalidate();
            }
        }

        /// <summary>Current row; setting it moves the selection.</summary>
        public int Row
        {
            get { return row; }
            set { Select(value, col); }
        }

        /// <summary>Current column; setting it moves the selection.</summary>
        public int Col
        {
            get { return col; }
            set { Select(row, value); }
        }

        public int MouseRow => HitTest(mouse).Item1;

        public int MouseCol => HitTest(mouse).Item2;

        private void Select(int newRow, int newCol)
        {
            if (newRow == row && newCol == col) return;
            var oldRange = new CellRange(this, row, col, row, col);
            row = newRow;
            col = newCol;
            OnAfterRowColChange(new RangeEventArgs(oldRange, new CellRange(this, row, col, row, col)));
            SelChange?.Invoke(this, EventArgs.Empty);
            Invalidate();
        }

        /// <summary>
        /// This method is empty, and the stub has no AfterRowColChange event; in C1FlexGrid this
        /// method raises that event.
        /// </summary>
        protected virtual void OnAfterRowColChange(RangeEventArgs e)
        {
        }

        /// <summary>Returns the first row from rowStart on whose cell in col matches the text, or -1.</summary>
        public int FindRow(string strFind, int rowStart, int col, bool caseSensitive, bool fullMatch, bool wrap)
        {
            if (col < 0 || col >= Cols.Count) return -1;
            var comparison = caseSensitive ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase;
            int count = Rows.Count;
            for (int i = 0; i < count; i++)
            {
                int r = rowStart + i;
                if (r >= count)
                {
                    if (!wrap) break;
                    r -= count - Rows.Fixed;
                    if (r >= rowStart) break;
                }
                string text = Convert.ToString(GetData(r, col)) ?? string.Empty;
                if (fullMatch ? string.Equals(text, strFind, comparison) : text.IndexOf(strFind, comparison) >= 0)
                    return r;
            }
            return -1;
        }

        /// <summary>Sizes every visible column to its widest text.</summary>
        public void AutoSizeCols()
        {
            for (int c = 0; c < Cols.Count; c++)
            {
                int width = 10;
                for (int r = 0; r < Rows.Count; r++)
                {
                    var size = TextRenderer.MeasureText(CellText(r, c), Font);
                    width = Math.Max(width, size.Width + 6);
                }
                Cols[c].Width = width;
            }
            Invalidate();
        }

        /// <summary>Text of a cell as drawn: formatted with the column's Format where one is set.</summary>
        private string CellText(int r, int c)
        {
            object value = GetData(r, c);
            var formattable = value as IFormattable;
            if (r >= Rows.Fixed && formattable != null && !string.IsNullOrEmpty(Cols[c].Format))
                return formattable.ToString(Cols[c].Format, CultureInfo.CurrentCulture);
            return Convert.ToString(value) ?? string.Empty;
        }

        /// <summary>Saves the grid as an Excel XML workbook with one sheet.</summary>
        public void SaveExcel(string fileName, string sheetName, FileFlags flags)
        {
            // Writes Excel 2003 XML spreadsheet text whatever the file's extension, and reads only
            // the IncludeFixedCells and VisibleOnly flags, while C1FlexGrid's SaveExcel writes a
            // native Excel workbook.
            bool withFixed = (flags & FileFlags.IncludeFixedCells) != 0;
            bool visibleOnly = (flags & FileFlags.VisibleOnly) != 0;
            var xml = new StringBuilder();
            xml.AppendLine("<?xml version=\"1.0\"?>");
            xml.AppendLine("<Workbook xmlns=\"urn:schemas-microsoft-com:office:spreadsheet\" xmlns:ss=\"urn:schemas-microsoft-com:office:spreadsheet\">");
            xml.AppendLine("<Worksheet ss:Name=\"" + SecurityElement.Escape(sheetName ?? "Sheet1") + "\"><Table>");
            for (int r = withFixed ? 0 : Rows.Fixed; r < Rows.Count; r++)
            {
                if (visibleOnly && !Rows[r].Visible) continue;
                xml.Append("<Row>");
                for (int c = withFixed ? 0 : Cols.Fixed; c < Cols.Count; c++)
                {
                    if (visibleOnly && !Cols[c].Visible) continue;
                    object value = GetData(r, c);
                    bool number = value is double || value is decimal || value is int || value is long || value is float;
                    string text = number ? Convert.ToString(value, CultureInfo.InvariantCulture) : CellText(r, c);
                    xml.Append("<Cell><Data ss:Type=\"" + (number ? "Number" : "String") + "\">" + SecurityElement.Escape(text) + "</Data></Cell>");
                }
                xml.AppendLine("</Row>");
            }
            xml.AppendLine("</Table></Worksheet></Workbook>");
            File.WriteAllText(fileName, xml.ToString(), Encoding.UTF8);
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        /// <summary>
        /// Positions are counted from the control's top-left corner with no scroll offset; the stub
        /// has no scrollbars, so the mouse can't reach rows and columns beyond its edges, unlike
        /// C1FlexGrid, which scrolls.
        /// </summary>
        private Tuple<int, int> HitTest(Point p)
        {
            int hitRow = -1, hitCol = -1, y = 0, x = 0;
            for (int r = 0; r < Rows.Count; r++)
            {
                if (!Rows[r].Visible) continue;
                int h = Rows[r].HeightDisplay;
                if (p.Y >= y && p.Y < y + h) { hitRow = r; break; }
                y += h;
            }
            for (int c = 0; c < Cols.Count; c++)
            {
                if (!Cols[c].Visible) continue;
                int w = Cols[c].WidthDisplay;
                if (p.X >= x && p.X < x + w) { hitCol = c; break; }
                x += w;
            }
            return Tuple.Create(hitRow, hitCol);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            mouse = e.Location;
            base.OnMouseMove(e);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            mouse = e.Location;
            Focus();
            var hit = HitTest(e.Location);
            if (hit.Item1 >= Rows.Fixed && hit.Item2 >= 0)
                Select(hit.Item1, hit.Item2);
            base.OnMouseDown(e);
        }

        protected override bool IsInputKey(Keys keyData)
        {
            return keyData == Keys.Up || keyData == Keys.Down || base.IsInputKey(keyData);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (e.Handled) return;
            // Only Up and Down move the selection; C1FlexGrid also handles Left, Right, the paging
            // keys and Enter.
            if (e.KeyCode == Keys.Down && row + 1 < Rows.Count) Select(Math.Max(row + 1, Rows.Fixed), Math.Max(col, Cols.Fixed));
            else if (e.KeyCode == Keys.Up && row - 1 >= Rows.Fixed) Select(row - 1, col);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (!redraw) return;
            var g = e.Graphics;
            g.Clear(BackColor);
            int y = 0;
            for (int r = 0; r < Rows.Count && y < Height; r++)
            {
                if (!Rows[r].Visible) continue;
                int h = Rows[r].HeightDisplay, x = 0;
                for (int c = 0; c < Cols.Count; c++)
                {
                    if (!Cols[c].Visible) continue;
                    int w = Cols[c].WidthDisplay;
                    if (ExtendLastCol && c == Cols.Count - 1) w = Math.Max(w, Width - x);
                    bool isFixed = r < Rows.Fixed || c < Cols.Fixed;
                    bool selected = !isFixed && r == row && (SelectionMode == SelectionModeEnum.Row || SelectionMode == SelectionModeEnum.RowRange || c == col);
                    var style = GetCellStyle(r, c) ?? (isFixed ? Styles.Fixed : selected ? Styles.Focus : Styles.Normal);
                    var cell = new Rectangle(x, y, w, h);
                    using (var back = new SolidBrush(style.BackColor.IsEmpty ? BackColor : style.BackColor))
                        g.FillRectangle(back, cell);
                    g.DrawRectangle(SystemPens.ControlDark, cell);
                    var align = (r < Rows.Fixed ? Cols[c].TextAlignFixed : Cols[c].TextAlign);
                    var flags = TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis |
                        (align == TextAlignEnum.RightCenter ? TextFormatFlags.Right : align == TextAlignEnum.CenterCenter ? TextFormatFlags.HorizontalCenter : TextFormatFlags.Left);
                    TextRenderer.DrawText(g, CellText(r, c), style.Font ?? Font, cell, style.ForeColor.IsEmpty ? ForeColor : style.ForeColor, flags);
                    x += w;
                }
                y += h;
            }
        }
    }
}
