// Stands in for ComponentOne's C1FlexGrid: columns, rows, outline nodes, cell ranges and their collections.
using System;
using System.Collections;
using System.Collections.Generic;

namespace C1.Win.C1FlexGrid
{
    public class Column
    {
        private readonly C1FlexGrid grid;
        private string caption = string.Empty;

        internal Column(C1FlexGrid grid)
        {
            this.grid = grid;
        }

        public string Name { get; set; } = string.Empty;

        /// <summary>The header text: the cell in row 0 while the grid has a fixed row.</summary>
        public string Caption
        {
            get
            {
                if (grid.Rows.Fixed > 0 && grid.Rows.Count > 0)
                    return Convert.ToString(grid.Rows[0].Get(this)) ?? string.Empty;
                return caption;
            }
            set
            {
                caption = value ?? string.Empty;
                if (grid.Rows.Fixed > 0 && grid.Rows.Count > 0)
                    grid.Rows[0].Set(this, caption);
                grid.Invalidate();
            }
        }

        public bool Visible { get; set; } = true;

        public bool AllowEditing { get; set; } = true;

        /// <summary>Width in pixels; a negative value means the default width.</summary>
        public int Width { get; set; } = -1;

        /// <summary>
        /// An unset width shows as 100 pixels in this stub, whereas C1FlexGrid takes it from the
        /// column collection's DefaultSize.
        /// </summary>
        internal int WidthDisplay => Width < 0 ? 100 : Width;

        public TextAlignEnum TextAlign { get; set; } = TextAlignEnum.LeftCenter;

        public TextAlignEnum TextAlignFixed { get; set; } = TextAlignEnum.LeftCenter;

        public string Format { get; set; } = string.Empty;

        public Type DataType { get; set; }

        public int Index => grid.Cols.IndexOf(this);

        /// <summary>Moves this column to the position given.</summary>
        public void Move(int index)
        {
            grid.Cols.MoveColumn(this, index);
        }
    }

    public class ColumnCollection : IEnumerable<Column>
    {
        private readonly C1FlexGrid grid;
        private readonly List<Column> cols = new List<Column>();
        private int fixedCount = 1;

        internal ColumnCollection(C1FlexGrid grid)
        {
            this.grid = grid;
        }

        public int Count
        {
            get { return cols.Count; }
            set
            {
                while (cols.Count < value) cols.Add(new Column(grid));
                while (cols.Count > value)
                {
                    grid.Rows.ForgetColumn(cols[cols.Count - 1]);
                    cols.RemoveAt(cols.Count - 1);
                }
                if (fixedCount > cols.Count) fixedCount = cols.Count;
                grid.Invalidate();
            }
        }

        public int Fixed
        {
            get { return fixedCount; }
            set { fixedCount = value; if (cols.Count < value) Count = value; }
        }

        /// <summary>The number of scrollable columns kept in view beside the fixed ones.</summary>
        public int Frozen { get; set; }

        public Column this[int index] => cols[index];

        public Column this[string name]
        {
            get
            {
                int at = IndexOf(name);
                if (at < 0) throw new ArgumentException("Column not found: " + name);
                return cols[at];
            }
        }

        public int IndexOf(string name) => cols.FindIndex(c => string.Equals(c.Name, name, StringComparison.OrdinalIgnoreCase));

        internal int IndexOf(Column col) => cols.IndexOf(col);

        public bool Contains(string name) => IndexOf(name) >= 0;

        public Column Add()
        {
            var col = new Column(grid);
            cols.Add(col);
            grid.Invalidate();
            return col;
        }

        internal void MoveColumn(Column col, int index)
        {
            cols.Remove(col);
            cols.Insert(Math.Max(0, Math.Min(index, cols.Count)), col);
            grid.Invalidate();
        }

        public IEnumerator<Column> GetEnumerator() => cols.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class Row
    {
        private readonly C1FlexGrid grid;
        private readonly Dictionary<Column, object> cells = new Dictionary<Column, object>();

        internal Row(C1FlexGrid grid)
        {
            this.grid = grid;
        }

        public int Index => grid.Rows.IndexOf(this);

        public bool Visible { get; set; } = true;

        /// <summary>Height in pixels; a negative value means Rows.DefaultSize.</summary>
        public int Height { get; set; } = -1;

        internal int HeightDisplay => Math.Max(Height < 0 ? grid.Rows.DefaultSize : Height, grid.Rows.MinSize);

        public Node Node => new Node(this);

        internal object Get(Column col)
        {
            object value;
            return cells.TryGetValue(col, out value) ? value : null;
        }

        internal void Set(Column col, object value)
        {
            if (value == null) cells.Remove(col); else cells[col] = value;
        }

        internal void Forget(Column col) => cells.Remove(col);
    }

    public class RowCollection : IEnumerable
    {
        private readonly C1FlexGrid grid;
        private readonly List<Row> rows = new List<Row>();
        private int fixedCount = 1;

        internal RowCollection(C1FlexGrid grid)
        {
            this.grid = grid;
        }

        public int Count
        {
            get { return rows.Count; }
            set
            {
                while (rows.Count < value) rows.Add(new Row(grid));
                if (rows.Count > value) rows.RemoveRange(value, rows.Count - value);
                if (fixedCount > rows.Count) fixedCount = rows.Count;
                grid.Invalidate();
            }
        }

        public int Fixed
        {
            get { return fixedCount; }
            set { fixedCount = value; if (rows.Count < value) Count = value; }
        }

        public int DefaultSize { get; set; } = 18;

        public int MinSize { get; set; }

        public Row this[int index] => rows[index];

        internal int IndexOf(Row row) => rows.IndexOf(row);

        internal Row Add()
        {
            var row = new Row(grid);
            rows.Add(row);
            return row;
        }

        internal void ForgetColumn(Column col)
        {
            foreach (var row in rows) row.Forget(col);
        }

        public IEnumerator GetEnumerator() => rows.GetEnumerator();
    }

    /// <summary>
    /// A row seen as an outline node. The grid keeps no outline levels, so every row is a top-level
    /// node without parent or children.
    /// </summary>
    public class Node
    {
        private readonly Row row;

        internal Node(Row row)
        {
            this.row = row;
        }

        public int Row => row.Index;

        public int Children => 0;

        public Node GetNode(NodeTypeEnum type) => null;
    }

    public struct CellRange
    {
        private readonly C1FlexGrid grid;

        internal CellRange(C1FlexGrid grid, int r1, int c1, int r2, int c2)
        {
            this.grid = grid;
            this.r1 = Math.Min(r1, r2);
            this.c1 = Math.Min(c1, c2);
            this.r2 = Math.Max(r1, r2);
            this.c2 = Math.Max(c1, c2);
        }

        public int r1;
        public int c1;
        public int r2;
        public int c2;

        /// <summary>The style of the range's first cell; setting it styles every cell (null clears).</summary>
        public CellStyle Style
        {
            get { return grid?.GetCellStyle(r1, c1); }
            set
            {
                for (int r = r1; r <= r2; r++)
                    for (int c = c1; c <= c2; c++)
                        grid.SetCellStyle(r, c, value);
                grid.Invalidate();
            }
        }

        /// <summary>A new style of the range's own, started from its current one, set on every cell.</summary>
        public CellStyle StyleNew
        {
            get
            {
                var style = new CellStyle("CellRange" + r1 + "_" + c1, Style ?? grid.Styles.Normal);
                Style = style;
                return style;
            }
        }
    }

    public class RangeEventArgs : EventArgs
    {
        public RangeEventArgs(CellRange oldRange, CellRange newRange)
        {
            OldRange = oldRange;
            NewRange = newRange;
        }

        public CellRange OldRange { get; }

        public CellRange NewRange { get; }
    }
}
