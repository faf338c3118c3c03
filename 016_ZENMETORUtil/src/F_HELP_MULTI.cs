/*
 * Shows a lookup dialog that lists postal codes, customers, employees or items, depending on the
 * mode given to the constructor, and hands one chosen row back to the caller. The constructor
 * stores the mode, the first search text and any extra SQL fragments, then Ps_Form_Setting builds
 * the grid columns for that mode. Ps_Data_Call builds a SELECT for the same mode from the search
 * box and fills the grid. Loading the form sizes it, wires the key, click and double-click
 * handlers and runs the query. Enter or a double-click on a row copies that row into the public dr
 * field, sets DialogResult to Yes and closes the form; the Escape handler closes it without
 * setting either.
 */
using System;
using System.Text;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using System.Data;


namespace ZENMETOR.Util
{
    /// <summary>
    /// For each mode, the columns built in Ps_Form_Setting match, in count and order, the SELECT
    /// list that Ps_Data_Call builds for that mode. A caller that gets DialogResult.Yes finds the
    /// chosen row in dr.
    /// </summary>
    public class F_HELP_MULTI : POSForm
    {
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Disposes components only on explicit disposal (disposing true) and only when it exists,
        /// then lets the base form release its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        /// <summary>
        /// Search text box. Enter runs the query with its text, and the Down arrow moves focus into
        /// the grid.
        /// </summary>
        private POSTextBox TxtSearch;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private POSButton btnOpen;
        private System.Windows.Forms.Label Lbl_Search;
        /// <summary>
        /// Panel1 holds the search row behind a fixed 30-pixel splitter; Panel2 holds the result
        /// grid.
        /// </summary>
        private System.Windows.Forms.SplitContainer splitContainer1;
        /// <summary>
        /// Result grid. Row 0 is the single fixed header row that gets captions in Ps_Form_Setting;
        /// data rows start at row 1.
        /// </summary>
        private POSGrid Grid1;

        // User variables.
        private E_HELP_GUBUN m_enumGubun;
        /// <summary>
        /// Extra SQL fragments that are appended as they are after the WHERE conditions of the MEM,
        /// CT, ST and PR queries; the ZIP query ignores them. Each fragment goes on its own line,
        /// so each must carry its own connective, such as a leading AND.
        /// </summary>
        private string[] m_strWhere;
        /// <summary>
        /// Result row. Ps_Return_Data sets it just before setting DialogResult to Yes. Its columns
        /// are named after the grid columns, so a caller reads it by names such as CUSTOMER_CODE or
        /// ITEM_CODE.
        /// </summary>
        public DataRow dr;


        //#region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(F_HELP_MULTI));
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.btnOpen = new POSButton();
            this.Lbl_Search = new System.Windows.Forms.Label();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.TxtSearch = new POSTextBox();
            this.Grid1 = new POSGrid();
            this.tableLayoutPanel1.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Grid1)).BeginInit();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.btnOpen, 0, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Right;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(514, 3);
            this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(75, 27);
            this.tableLayoutPanel1.TabIndex = 51;
            // 
            // btnOpen
            // 
            this.btnOpen.BackColor = System.Drawing.SystemColors.Control;
            this.btnOpen.CImage = null;
            this.btnOpen.IMGLOCK = true;
            this.btnOpen.Location = new System.Drawing.Point(0, 0);
            this.btnOpen.Margin = new System.Windows.Forms.Padding(0);
            this.btnOpen.Name = "btnOpen";
            this.btnOpen.Size = new System.Drawing.Size(75, 27);
            this.btnOpen.TabIndex = 1;
            this.btnOpen.Tag = "1282";
            this.btnOpen.TagEx = null;
            this.btnOpen.Text = "새로고침";
            this.btnOpen.usepos = false;
            this.btnOpen.UseVisualStyleBackColor = true;
            // 
            // Lbl_Search
            // 
            this.Lbl_Search.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Lbl_Search.Location = new System.Drawing.Point(6, 8);
            this.Lbl_Search.Name = "Lbl_Search";
            this.Lbl_Search.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.Lbl_Search.Size = new System.Drawing.Size(92, 15);
            this.Lbl_Search.TabIndex = 0;
            this.Lbl_Search.Tag = "";
            this.Lbl_Search.Text = "거래처";
            this.Lbl_Search.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainer1.IsSplitterFixed = true;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.TxtSearch);
            this.splitContainer1.Panel1.Controls.Add(this.tableLayoutPanel1);
            this.splitContainer1.Panel1.Controls.Add(this.Lbl_Search);
            this.splitContainer1.Panel1.Padding = new System.Windows.Forms.Padding(3, 3, 3, 0);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.Grid1);
            this.splitContainer1.Panel2.Padding = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.splitContainer1.Size = new System.Drawing.Size(592, 782);
            this.splitContainer1.SplitterDistance = 30;
            this.splitContainer1.TabIndex = 2;
            // 
            // TxtSearch
            // 
            this.TxtSearch.BASDCODE = "";
            this.TxtSearch.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TxtSearch.Location = new System.Drawing.Point(104, 5);
            this.TxtSearch.Name = "TxtSearch";
            this.TxtSearch.NoEnter = false;
            this.TxtSearch.Size = new System.Drawing.Size(265, 21);
            this.TxtSearch.TabIndex = 0;
            this.TxtSearch.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TxtSearch_KeyPress);
            // 
            // Grid1
            // 
            this.Grid1.AllowDragging = C1.Win.C1FlexGrid.AllowDraggingEnum.Both;
            this.Grid1.AllowEditing = false;
            this.Grid1.AllowResizing = C1.Win.C1FlexGrid.AllowResizingEnum.Both;
            this.Grid1.BackColor = System.Drawing.Color.White;
            this.Grid1.BorderStyle = C1.Win.C1FlexGrid.Util.BaseControls.BorderStyleEnum.XpThemes;
            this.Grid1.BRightSearch = false;
            this.Grid1.ColumnInfo = "5,0,0,0,0,100,Columns:0{Width:30;AllowEditing:False;}\t1{AllowEditing:False;}\t2{Al" +
                "lowEditing:False;}\t3{AllowEditing:False;}\t4{AllowEditing:False;}\t";
            this.Grid1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Grid1.EditOptions = C1.Win.C1FlexGrid.EditFlags.None;
            this.Grid1.ExtendLastCol = true;
            this.Grid1.FocusRect = C1.Win.C1FlexGrid.FocusRectEnum.None;
            this.Grid1.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Grid1.KeyActionEnter = C1.Win.C1FlexGrid.KeyActionEnum.None;
            this.Grid1.Location = new System.Drawing.Point(3, 0);
            this.Grid1.Name = "Grid1";
            this.Grid1.Rows.Count = 1;
            this.Grid1.Rows.DefaultSize = 18;
            this.Grid1.Rows.MinSize = 30;
            this.Grid1.SelectionMode = C1.Win.C1FlexGrid.SelectionModeEnum.Row;
            this.Grid1.Size = new System.Drawing.Size(586, 745);
            this.Grid1.StyleInfo = resources.GetString("Grid1.StyleInfo");
            this.Grid1.TabIndex = 3;
            this.Grid1.TagEx = null;
            this.Grid1.UseAutoSizeCol = false;
            this.Grid1.UserData2 = null;
            this.Grid1.VisualStyle = C1.Win.C1FlexGrid.VisualStyle.Office2007Silver;
            // 
            // F_HELP_MULTI
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(592, 782);
            this.Controls.Add(this.splitContainer1);
            this.MinimizeBox = false;
            this.Name = "F_HELP_MULTI";
            this.Text = "F_MULTI_HELP";
            this.Load += new System.EventHandler(this.F_MULTI_HELP_Load);
            this.Shown += new System.EventHandler(this.F_HELP_MULTI_Shown);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.PerformLayout();
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.Grid1)).EndInit();
            this.ResumeLayout(false);

        }


        //#region 생성자
        /// <summary>
        /// 생성자
        /// </summary>
        /// <param name="eGUBUN"></param>
        /// <param name="strSearch"></param>
        /// <param name="strWhere"></param>
        public F_HELP_MULTI(E_HELP_GUBUN eGUBUN, string strSearch, params string[] strWhere)
        {
            // The controls must exist before TxtSearch and Grid1 are touched below.
            InitializeComponent();

            m_enumGubun = eGUBUN;
            TxtSearch.Text = strSearch;
            m_strWhere = strWhere;

            // Columns for the mode are built before any query runs, so the grid's columns are in
            // place when rows arrive.
            Ps_Form_Setting();

            // A non-empty first search runs the query here. The Load handler runs it again through
            // btnCmd_Click whatever the text is. With an empty search, each LIKE '%%' matches
            // every row whose searched column is not null.
            if(strSearch.Length > 0)
            {
                Ps_Data_Call();
            }
        }


        //#region 폼 로딩시
        private void F_MULTI_HELP_Load(object sender, EventArgs e)
        {
            //#region 폼 사이즈
            System.Drawing.Size formSize = new System.Drawing.Size();
            // The width is fixed at 600 and the height is the full working-area height of the
            // primary screen.
            formSize.Width = 600;            //창너비
            formSize.Height = Screen.PrimaryScreen.WorkingArea.Height; //창높이
            this.Size = formSize;
            System.Drawing.Point formPoint = new System.Drawing.Point();
            // Right-aligns the form to the primary screen's working area, at its top edge. For
            // example, a working area 1920 wide gives X = 1920 - 600 = 1320.
            formPoint.X = (Screen.PrimaryScreen.WorkingArea.Width - this.Width); //시작 X좌표
            formPoint.Y = 0;                  //시작 Y좌표
            this.Location = formPoint;

            // These handlers are wired here rather than in InitializeComponent; only TxtSearch's
            // KeyPress is wired there.
            this.KeyDown += new KeyEventHandler(F_MULTI_HELP_KeyDown);

            TxtSearch.KeyDown += new KeyEventHandler(TxtSearch_KeyDown);

            Grid1.KeyPress += new KeyPressEventHandler(Grid1_KeyPress);
            Grid1.DoubleClick += new EventHandler(Grid1_DoubleClick);

            btnOpen.Click += new EventHandler(btnCmd_Click);

            // Runs the query on every load by calling the refresh handler directly. The sender
            // must be a POSButton named btnOpen, because btnCmd_Click casts it and switches on its
            // name.
            btnCmd_Click(btnOpen, null);
        }

        void F_HELP_MULTI_Shown(object Sender, EventArgs e)
        {
            // Focus goes to the grid only when rows exist beyond the header row; otherwise it goes
            // to the search box so the user can type a new search.
            if (Grid1.Rows.Count > Grid1.Rows.Fixed)
            {
                Grid1.Focus();
            }
            else
            {
                TxtSearch.Focus();
            }
        }


        //#region 데이터 그리드 이벤트들
        private void Grid1_DoubleClick(object sender, EventArgs e)
        {
            // MouseRow is 0 over the header row and -1 away from any row, so both are skipped and
            // only data rows return a result.
            if (Grid1.MouseRow > 0)
            {
                Ps_Return_Data();
            }
        }

        private void Grid1_KeyPress(object sender, KeyPressEventArgs e)
        {
            switch (e.KeyChar)
            {
                // Enter returns the current row. The designer sets KeyActionEnter to None, so the
                // grid does not move the cursor on Enter before this runs.
                case '\r':
                    Ps_Return_Data();
                    break;
            }
        }

        private void TxtSearch_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                // The Down arrow moves from the search box into the results without the mouse.
                case Keys.Down:
                    Grid1.Focus();
                    break;
            }
        }

        private void TxtSearch_KeyPress(object sender, KeyPressEventArgs e)
        {
            switch (e.KeyChar)
            {
                // Enter re-runs the query with the text as it now stands.
                case '\r':
                    Ps_Data_Call();
                    break;
            }
        }


        //#region 전체 폼 이벤트
        private void F_MULTI_HELP_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                // Closes without setting dr or DialogResult, so the caller does not get Yes.
                case Keys.Escape:
                    this.Close();
                    break;
            }
        }

        /// <summary>
        /// Dispatches on the control's name. Only btnOpen is handled; any other name does nothing.
        /// </summary>
        private void btnCmd_Click(object sender, EventArgs e)
        {
            // A direct cast, so a sender that is not a POSButton throws InvalidCastException.
            POSButton btnName =(POSButton)sender;

            switch (btnName.Name.ToString())
            {
                case "btnOpen":
                    Ps_Data_Call();
                    break;
            }
        }


        //#region 데이터 입력처리
        private void Ps_Return_Data()
        {
            // Nothing is returned when the grid holds only its header row; the form stays open.
            if (Grid1.Rows.Count == Grid1.Rows.Fixed)
            { return; }

            // Builds a table whose column names are the grid column names, in grid order, so that
            // dr can be read by those names.
            DataTable tb = new DataTable();
            for (int rCol = 0; rCol < Grid1.Cols.Count; rCol++)
            {
                DataColumn dt = new DataColumn(Grid1.Cols[rCol].Name);
                tb.Columns.Add(dt);
            }
            // NewRow gives a row with tb's schema, but the row is not added to tb.Rows; dr is the
            // only reference the caller gets.
            dr = tb.NewRow();

            // Grid1.Row is the grid's cursor row: the row selected by keyboard or by the click
            // that began the double-click.
            int chkrow = Grid1.Row;

            for (int rCol = 0; rCol < Grid1.Cols.Count; rCol++ )
            {
                // Copies every column, including the hidden code column (CUSTOMER_CODE,
                // EMPLOYEE_CODE or ITEM_CODE) and, in PR mode, the hidden TAX1CHK column.
                dr[rCol] = Grid1[chkrow, rCol];
            }

            // The caller sees Yes, not OK, when a row is chosen.
            this.DialogResult = DialogResult.Yes;
            this.Close();
        }

        //#region 기본 설정
        private void Ps_Form_Setting()
        {
            // i is the index of the column being added within each case.
            int i = 0;

            // Only one fixed row, which holds the captions.
            Grid1.Rows.Fixed = 1;

            // Drops all previous columns and data rows before rebuilding the layout for the mode.
            Grid1.Cols.Count = 0;
            Grid1.Rows.Count = Grid1.Rows.Fixed;

            // Each case raises Cols.Count by one to create column i, then sets its caption in row
            // 0, its name, its alignment and its width. For example, MEM builds 7 columns for its
            // 7 SELECT expressions, and PR builds 8 for 8.
            switch (m_enumGubun)
            {
                // ZIP has four visible columns. The ZIP column gets no width, and this case leaves
                // Cols.Fixed and Cols.Frozen as they are.
                case E_HELP_GUBUN.ZIP:
                    {
                        // Form and label captions come from clsConfig.getmsg by message number.
                        this.Text = clsConfig.getmsg("5441");
                        Lbl_Search.Text = clsConfig.getmsg("5441");

                        i = 0;
                        Grid1.Cols.Count = Grid1.Cols.Count + 1; Grid1.Cols[i].Visible = true;
                        Grid1[0, i] = clsConfig.getmsg("1266");
                        Grid1.Cols[i].Name = "ZIP";

                        i++;
                        Grid1.Cols.Count = Grid1.Cols.Count + 1; Grid1.Cols[i].Visible = true;
                        Grid1[0, i] = clsConfig.getmsg("1229");
                        Grid1.Cols[i].Name = "NO";
                        Grid1.Cols[i].TextAlign = TextAlignEnum.CenterCenter;
                        Grid1.Cols[i].Width = 30;

                        i++;
                        Grid1.Cols.Count = Grid1.Cols.Count + 1; Grid1.Cols[i].Visible = true;
                        Grid1[0, i] = clsConfig.getmsg("1264");
                        Grid1.Cols[i].Name = "CITY";
                        Grid1.Cols[i].TextAlign = TextAlignEnum.LeftCenter;
                        Grid1.Cols[i].Width = 100;

                        i++;
                        Grid1.Cols.Count = Grid1.Cols.Count + 1; Grid1.Cols[i].Visible = true;
                        Grid1[0, i] = clsConfig.getmsg("1265");
                        Grid1.Cols[i].Name = "STATE";
                        Grid1.Cols[i].TextAlign = TextAlignEnum.CenterCenter;
                        Grid1.Cols[i].Width = 50;
                    }
                    break;
                case E_HELP_GUBUN.MEM:
                    {
                        this.Text = clsConfig.getmsg("5005");
                        Lbl_Search.Text = clsConfig.getmsg("1262");

                        i = 0;
                        // The key column is hidden but still copied into dr by Ps_Return_Data.
                        Grid1.Cols.Count = Grid1.Cols.Count + 1; Grid1.Cols[i].Visible = false;
                        Grid1[0, i] = "CODE";
                        Grid1.Cols[i].Name = "CUSTOMER_CODE";

                        i++;
                        Grid1.Cols.Count = Grid1.Cols.Count + 1; Grid1.Cols[i].Visible = true;
                        Grid1[0, i] = clsConfig.getmsg("1229");
                        Grid1.Cols[i].Name = "NO";
                        Grid1.Cols[i].TextAlign = TextAlignEnum.CenterCenter;
                        Grid1.Cols[i].Width = 30;

                        i++;
                        Grid1.Cols.Count = Grid1.Cols.Count + 1; Grid1.Cols[i].Visible = true;
                        Grid1[0, i] = clsConfig.getmsg("1055");
                        Grid1.Cols[i].Name = "CUSTOMER_GROUP";
                        Grid1.Cols[i].TextAlign = TextAlignEnum.LeftCenter;
                        Grid1.Cols[i].Width = 100;

                        i++;
                        Grid1.Cols.Count = Grid1.Cols.Count + 1; Grid1.Cols[i].Visible = true;
                        Grid1[0, i] = clsConfig.getmsg("1649");
                        Grid1.Cols[i].Name = "FULLNAME";
                        Grid1.Cols[i].TextAlign = TextAlignEnum.LeftCenter;
                        Grid1.Cols[i].Width = 120;

                        i++;
                        Grid1.Cols.Count = Grid1.Cols.Count + 1; Grid1.Cols[i].Visible = true;
                        Grid1[0, i] = clsConfig.getmsg("1267");
                        Grid1.Cols[i].Name = "PHONE";
                        Grid1.Cols[i].TextAlign = TextAlignEnum.CenterCenter;
                        Grid1.Cols[i].Width = 100;

                        i++;
                        Grid1.Cols.Count = Grid1.Cols.Count + 1; Grid1.Cols[i].Visible = true;
                        Grid1[0, i] = clsConfig.getmsg("1268");
                        Grid1.Cols[i].Name = "MOBILE";
                        Grid1.Cols[i].TextAlign = TextAlignEnum.CenterCenter;
                        Grid1.Cols[i].Width = 100;

                        i++;
                        Grid1.Cols.Count = Grid1.Cols.Count + 1; Grid1.Cols[i].Visible = true;
                        Grid1[0, i] = clsConfig.getmsg("1263");
                        Grid1.Cols[i].Name = "ADDRESS";
                        Grid1.Cols[i].TextAlign = TextAlignEnum.LeftCenter;
                        Grid1.Cols[i].Width = 250;

                        // Cols.Fixed = 2 keeps the hidden code column and the NO column from
                        // scrolling. Frozen 0 adds no further non-scrolling columns.
                        Grid1.Cols.Fixed = 2;
                        Grid1.Cols.Frozen = 0;
                    }
                    break;
                // Same layout as MEM except for the group caption and LASTNAME in place of
                // FULLNAME, matching the CT query's select list.
                case E_HELP_GUBUN.CT:
                    {
                        this.Text = clsConfig.getmsg("5005");
                        Lbl_Search.Text = clsConfig.getmsg("1262");

                        i = 0;
                        Grid1.Cols.Count = Grid1.Cols.Count + 1; Grid1.Cols[i].Visible = false;
                        Grid1[0, i] = "CODE";
                        Grid1.Cols[i].Name = "CUSTOMER_CODE";

                        i++;
                        Grid1.Cols.Count = Grid1.Cols.Count + 1; Grid1.Cols[i].Visible = true;
                        Grid1[0, i] = clsConfig.getmsg("1229");
                        Grid1.Cols[i].Name = "NO";
                        Grid1.Cols[i].TextAlign = TextAlignEnum.CenterCenter;
                        Grid1.Cols[i].Width = 30;

                        i++;
                        Grid1.Cols.Count = Grid1.Cols.Count + 1; Grid1.Cols[i].Visible = true;
                        Grid1[0, i] = clsConfig.getmsg("5006");
                        Grid1.Cols[i].Name = "CUSTOMER_GROUP";
                        Grid1.Cols[i].TextAlign = TextAlignEnum.LeftCenter;
                        Grid1.Cols[i].Width = 100;

                        i++;
                        Grid1.Cols.Count = Grid1.Cols.Count + 1; Grid1.Cols[i].Visible = true;
                        Grid1[0, i] = clsConfig.getmsg("1262");
                        Grid1.Cols[i].Name = "LASTNAME";
                        Grid1.Cols[i].TextAlign = TextAlignEnum.LeftCenter;
                        Grid1.Cols[i].Width = 120;

                        i++;
                        Grid1.Cols.Count = Grid1.Cols.Count + 1; Grid1.Cols[i].Visible = true;
                        Grid1[0, i] = clsConfig.getmsg("1267");
                        Grid1.Cols[i].Name = "PHONE";
                        Grid1.Cols[i].TextAlign = TextAlignEnum.CenterCenter;
                        Grid1.Cols[i].Width = 100;

                        i++;
                        Grid1.Cols.Count = Grid1.Cols.Count + 1; Grid1.Cols[i].Visible = true;
                        Grid1[0, i] = clsConfig.getmsg("1268");
                        Grid1.Cols[i].Name = "MOBILE";
                        Grid1.Cols[i].TextAlign = TextAlignEnum.CenterCenter;
                        Grid1.Cols[i].Width = 100;

                        i++;
                        Grid1.Cols.Count = Grid1.Cols.Count + 1; Grid1.Cols[i].Visible = true;
                        Grid1[0, i] = clsConfig.getmsg("1263");
                        Grid1.Cols[i].Name = "ADDRESS";
                        Grid1.Cols[i].TextAlign = TextAlignEnum.LeftCenter;
                        Grid1.Cols[i].Width = 250;

                        Grid1.Cols.Fixed = 2;
                        Grid1.Cols.Frozen = 0;
                    }
                    break;
                // Four columns: hidden EMPLOYEE_CODE, NO, NAME and EMPLOYEE_GROUP. The query fills
                // the last one with G.GROUP_NAME.
                case E_HELP_GUBUN.ST:
                    {
                        this.Text = clsConfig.getmsg("1009");
                        Lbl_Search.Text = clsConfig.getmsg("1837");

                        i = 0;
                        Grid1.Cols.Count = Grid1.Cols.Count + 1; Grid1.Cols[i].Visible = false;
                        Grid1[0, i] = "CODE";
                        Grid1.Cols[i].Name = "EMPLOYEE_CODE";

                        i++;
                        Grid1.Cols.Count = Grid1.Cols.Count + 1; Grid1.Cols[i].Visible = true;
                        Grid1[0, i] = clsConfig.getmsg("1229");
                        Grid1.Cols[i].Name = "NO";
                        Grid1.Cols[i].TextAlign = TextAlignEnum.CenterCenter;
                        Grid1.Cols[i].Width = 30;

                        i++;
                        Grid1.Cols.Count = Grid1.Cols.Count + 1; Grid1.Cols[i].Visible = true;
                        Grid1[0, i] = clsConfig.getmsg("1837");
                        Grid1.Cols[i].Name = "NAME";
                        Grid1.Cols[i].TextAlign = TextAlignEnum.LeftCenter;
                        Grid1.Cols[i].Width = 200;

                        i++;
                        Grid1.Cols.Count = Grid1.Cols.Count + 1; Grid1.Cols[i].Visible = true;
                        Grid1[0, i] = clsConfig.getmsg("1235");
                        Grid1.Cols[i].Name = "EMPLOYEE_GROUP";
                        Grid1.Cols[i].TextAlign = TextAlignEnum.LeftCenter;
                        Grid1.Cols[i].Width = 100;

                        Grid1.Cols.Fixed = 2;
                        Grid1.Cols.Frozen = 0;
                    }
                    break;
                // Eight columns. The last one, TAX1CHK, is hidden but is carried into dr.
                case E_HELP_GUBUN.PR:
                    {
                        this.Text = clsConfig.getmsg("1024");
                        Lbl_Search.Text = clsConfig.getmsg("5011");

                        i = 0;
                        Grid1.Cols.Count = Grid1.Cols.Count + 1; Grid1.Cols[i].Visible = false;
                        Grid1[0, i] = "CODE";
                        Grid1.Cols[i].Name = "ITEM_CODE";

                        i++;
                        Grid1.Cols.Count = Grid1.Cols.Count + 1; Grid1.Cols[i].Visible = true;
                        Grid1[0, i] = clsConfig.getmsg("1229");
                        Grid1.Cols[i].Name = "NO";
                        Grid1.Cols[i].TextAlign = TextAlignEnum.CenterCenter;
                        Grid1.Cols[i].Width = 30;

                        i++;
                        Grid1.Cols.Count = Grid1.Cols.Count + 1; Grid1.Cols[i].Visible = true;
                        Grid1[0, i] = clsConfig.getmsg("5011");
                        Grid1.Cols[i].Name = "NAME1";
                        Grid1.Cols[i].TextAlign = TextAlignEnum.LeftCenter;
                        Grid1.Cols[i].Width = 150;

                        i++;
                        Grid1.Cols.Count = Grid1.Cols.Count + 1; Grid1.Cols[i].Visible = true;
                        Grid1[0, i] = clsConfig.getmsg("1109");
                        Grid1.Cols[i].Name = "BARCODE";
                        Grid1.Cols[i].TextAlign = TextAlignEnum.LeftCenter;
                        Grid1.Cols[i].Width = 100;

                        i++;
                        Grid1.Cols.Count = Grid1.Cols.Count + 1; Grid1.Cols[i].Visible = true;
                        Grid1[0, i] = clsConfig.getmsg("1117");
                        Grid1.Cols[i].Name = "UNIT";
                        Grid1.Cols[i].TextAlign = TextAlignEnum.CenterCenter;
                        Grid1.Cols[i].Width = 50;

                        i++;
                        Grid1.Cols.Count = Grid1.Cols.Count + 1; Grid1.Cols[i].Visible = true;
                        Grid1[0, i] = clsConfig.getmsg("1130");
                        Grid1.Cols[i].Name = "UNITIN";
                        Grid1.Cols[i].TextAlign = TextAlignEnum.CenterCenter;
                        Grid1.Cols[i].Width = 50;

                        i++;
                        Grid1.Cols.Count = Grid1.Cols.Count + 1; Grid1.Cols[i].Visible = true;
                        Grid1[0, i] = clsConfig.getmsg("1113");
                        Grid1.Cols[i].Name = "USECHK";
                        Grid1.Cols[i].TextAlign = TextAlignEnum.LeftCenter;
                        Grid1.Cols[i].Width = 250;

                        i++;
                        // Hidden column for the item's TAX1CHK value. Its caption comes from
                        // message number "0".
                        Grid1.Cols.Count = Grid1.Cols.Count + 1; Grid1.Cols[i].Visible = false;
                        Grid1[0, i] = clsConfig.getmsg("0");
                        Grid1.Cols[i].Name = "TAX1CHK";

                        Grid1.Cols.Fixed = 2;
                        Grid1.Cols.Frozen = 0;
                    }
                    break;
            }

            // 컬럼 수정 제어
            for (i = Grid1.Cols.Fixed; i < Grid1.Cols.Count; i++)
            {
                // Starting at Cols.Fixed makes each non-fixed column read-only; Grid1.AllowEditing
                // is already false from the designer.
                Grid1.Cols[i].AllowEditing = false;
            }
        }

        /// <summary>
        /// Doubles each single quote so the text can sit inside a '...' SQL literal, and turns null
        /// into an empty string. For example, O'NEIL becomes O''NEIL.
        /// </summary>
        private static string Ps_Sql_Text(string value)
        {
            return value == null ? "" : value.Replace("'", "''");
        }

        //#region 데이터 조회 처리
        private void Ps_Data_Call()
        {
            // The statement is built by appending one clause per line.
            string strSql = "";

            // Removes the previous results but keeps the header row with its captions.
            Grid1.Rows.Count = Grid1.Rows.Fixed;

            // Trims, upper-cases and escapes the search text; for example, "  o'neil " becomes
            // O''NEIL. Comparing it against UPPER(...) columns makes those matches
            // case-insensitive.
            string strSearch = Ps_Sql_Text(TxtSearch.Text.ToString().Trim().ToUpper());

            int i = 0;
            // Each case's SELECT list lines up one-to-one with the columns that Ps_Form_Setting
            // built for the mode. '' AS NO fills the NO column with an empty string.
            switch (m_enumGubun)
            {
                case E_HELP_GUBUN.MEM:
                    {
                        strSql = strSql + " SELECT " + Environment.NewLine;
                        strSql = strSql + "     CUSTOMER.CUSTOMER_CODE, '' AS NO, BAS_D.NAME  " + Environment.NewLine;
                        // FULLNAME puts a single space between parts when there is no middle
                        // initial and wraps the initial in spaces otherwise. For example,
                        // ANN/NULL/LEE gives 'ANN LEE', and ANN/J/LEE gives 'ANN J LEE'.
                        strSql = strSql + "     ,(ISNULL(FIRSTNAME, '') + CASE WHEN MIDDLEINITIAL IS NULL THEN ' ' ELSE ' ' + MIDDLEINITIAL + ' ' END + ISNULL(LASTNAME, '')) AS FULLNAME" + Environment.NewLine;
                        strSql = strSql + "     ,CUSTOMER.PHONE, CUSTOMER.MOBILE, (CUSTOMER.ADDRESS1 + CUSTOMER.ADDRESS2) AS ADDRESS" + Environment.NewLine;
                        strSql = strSql + " FROM CUSTOMER" + Environment.NewLine;
                        // Splits CUSTOMER_GROUP into its first two characters for BASH_CODE and
                        // characters 3 to 12 for BASD_CODE; for example, 'CT001' gives 'CT' and
                        // '001'. The INNER JOIN leaves out customers whose group has no BAS_D row.
                        strSql = strSql + "     INNER JOIN BAS_D ON BAS_D.BASH_CODE = SUBSTRING(CUSTOMER.CUSTOMER_GROUP, 1, 2)" + Environment.NewLine;
                        strSql = strSql + "                     AND BAS_D.BASD_CODE = SUBSTRING(CUSTOMER.CUSTOMER_GROUP, 3, 10)" + Environment.NewLine;
                        strSql = strSql + " WHERE CUSTOMER.HIDE = '0' AND CUSTOMER.CUSTOMERTYPE = 0 " + Environment.NewLine;
                        strSql = strSql + " AND  (" ;
                        // Two name forms are tested. The first always puts a space after each
                        // part, so a missing middle initial gives 'ANN  LEE' with two spaces. The
                        // second is the FULLNAME form 'ANN LEE', so a search for ANN LEE matches
                        // through the second.
                        strSql = strSql + " UPPER(ISNULL(FIRSTNAME,'')+' '+ISNULL(MIDDLEINITIAL,'')+' '+ISNULL(LASTNAME,'')) LIKE '%" + strSearch + "%'" + Environment.NewLine;
                        strSql = strSql + " OR ISNULL(FIRSTNAME, '') + CASE WHEN MIDDLEINITIAL IS NULL THEN ' ' ELSE ' ' + MIDDLEINITIAL + ' ' END + ISNULL(LASTNAME, '')  LIKE '%" + strSearch + "%'" + Environment.NewLine;
                        strSql = strSql + " ) " + Environment.NewLine;

                        // The caller's fragments go after the closing parenthesis of the name test
                        // and before ORDER BY.
                        for (i = 0; i < m_strWhere.Length; i++)
                        {
                            strSql = strSql + m_strWhere[i].ToString() + Environment.NewLine;
                        }
                        strSql = strSql + " ORDER BY BAS_D.NAME, CUSTOMER.LASTNAME " + Environment.NewLine;
                    }
                    break;
                case E_HELP_GUBUN.CT:
                    {
                        strSql = strSql + " SELECT " + Environment.NewLine;
                        strSql = strSql + "     CUSTOMER.CUSTOMER_CODE, '' AS NO, BAS_D.NAME, CUSTOMER.LASTNAME, " + Environment.NewLine;
                        strSql = strSql + "     CUSTOMER.PHONE, CUSTOMER.MOBILE, (CUSTOMER.ADDRESS1 + CUSTOMER.ADDRESS2) AS ADDRESS" + Environment.NewLine;
                        strSql = strSql + " FROM CUSTOMER" + Environment.NewLine;
                        strSql = strSql + "     INNER JOIN BAS_D ON BAS_D.BASH_CODE = SUBSTRING(CUSTOMER.CUSTOMER_GROUP, 1, 2)" + Environment.NewLine;
                        strSql = strSql + "                     AND BAS_D.BASD_CODE = SUBSTRING(CUSTOMER.CUSTOMER_GROUP, 3, 10)" + Environment.NewLine;
                        // Only customers whose group code starts with CT are listed, and the
                        // search text is matched against LASTNAME only.
                        strSql = strSql + " WHERE CUSTOMER.HIDE = '0' AND CUSTOMER.CUSTOMER_GROUP LIKE 'CT%'" + Environment.NewLine;
                        strSql = strSql + "   AND UPPER(CUSTOMER.LASTNAME) LIKE '%" + strSearch + "%'" + Environment.NewLine;

                        for (i = 0; i < m_strWhere.Length; i++)
                        {
                            strSql = strSql + m_strWhere[i].ToString() + Environment.NewLine;
                        }
                        strSql = strSql + " ORDER BY BAS_D.NAME, CUSTOMER.LASTNAME " + Environment.NewLine;
                    }
                    break;
                case E_HELP_GUBUN.ST:
                    {
                        strSql = strSql + " SELECT " + Environment.NewLine;
                        strSql = strSql + "    E.EMPLOYEE_CODE, '' AS NO, " + Environment.NewLine;
                        // NAME always has a space after each part, so a missing middle initial
                        // leaves two spaces between the first and last name.
                        strSql = strSql + "    ISNULL(FIRSTNAME,'')+' '+ISNULL(MIDDLEINITIAL,'')+' '+ISNULL(LASTNAME,'') AS NAME, " + Environment.NewLine;
                        strSql = strSql + "    G.GROUP_NAME " + Environment.NewLine;
                        // Inner join, so employees whose GROUP_CODE has no EMPLOYEE_GROUP row are
                        // not listed.
                        strSql = strSql + " FROM EMPLOYEE E INNER JOIN EMPLOYEE_GROUP G ON E.GROUP_CODE = G.GROUP_CODE " + Environment.NewLine;
                        strSql = strSql + " WHERE E.HIDE = '0' " + Environment.NewLine;
                        strSql = strSql + " AND  UPPER(ISNULL(FIRSTNAME,'')+' '+ISNULL(MIDDLEINITIAL,'')+' '+ISNULL(LASTNAME,'')) LIKE '%" + strSearch + "%'" + Environment.NewLine;

                        for (i = 0; i < m_strWhere.Length; i++)
                        {
                            strSql = strSql + m_strWhere[i].ToString() + Environment.NewLine;
                        }
                        strSql = strSql + " ORDER BY ISNULL(FIRSTNAME,'')+' '+ISNULL(MIDDLEINITIAL,'')+' '+ISNULL(LASTNAME,'') " + Environment.NewLine;
                    }
                    break;
                case E_HELP_GUBUN.PR:
                    {
                        strSql = strSql + " SELECT " + Environment.NewLine;
                        strSql = strSql + "     A.ITEM_CODE, '' AS NO, A.NAME1, A.BARCODE, " + Environment.NewLine;
                        strSql = strSql + "     B.NAME AS UNIT, C.NAME AS UNITIN, " + Environment.NewLine;
                        strSql = strSql + "     CASE A.USECHK " + Environment.NewLine;
                        // Maps USECHK codes '0', '1' and '2' to message text, escaped because it
                        // is placed inside a literal. Any other code yields NULL.
                        strSql = strSql + "         WHEN '0' THEN '" + Ps_Sql_Text(clsConfig.getmsg("1114")) + "'" + Environment.NewLine;
                        strSql = strSql + "         WHEN '1' THEN '" + Ps_Sql_Text(clsConfig.getmsg("1115")) + "'" + Environment.NewLine;
                        strSql = strSql + "         WHEN '2' THEN '" + Ps_Sql_Text(clsConfig.getmsg("1116")) + "'" + Environment.NewLine;
                        strSql = strSql + "     END AS USECHK," + Environment.NewLine;
                        strSql = strSql + "     A.TAX1CHK" + Environment.NewLine;
                        strSql = strSql + " FROM ITEM A" + Environment.NewLine;
                        // LEFT JOIN keeps items without a matching unit. UNIT is split into 2 and
                        // 3 characters; for example, 'AB123' gives 'AB' and '123'.
                        strSql = strSql + "     LEFT  JOIN BAS_D B ON B.BASH_CODE = SUBSTRING(A.UNIT, 1, 2)" + Environment.NewLine;
                        strSql = strSql + "                       AND B.BASD_CODE = SUBSTRING(A.UNIT, 3, 3)" + Environment.NewLine;
                        strSql = strSql + "     LEFT  JOIN BAS_D C ON C.BASH_CODE = SUBSTRING(A.UNITIN, 1, 2)" + Environment.NewLine;
                        strSql = strSql + "                       AND C.BASD_CODE = SUBSTRING(A.UNITIN, 3, 3)" + Environment.NewLine;
                        // Inner join, so an item is listed only if its CATEGORY_CODE exists in
                        // ITEM_CATEGORY.
                        strSql = strSql + "     INNER JOIN ITEM_CATEGORY D ON D.CATEGORY_CODE = A.CATEGORY_CODE" + Environment.NewLine;
                        // An item matches when either its upper-cased name or its barcode contains
                        // the search text.
                        strSql = strSql + " WHERE A.HIDE = 0 AND (UPPER(A.NAME1) LIKE '%" + strSearch + "%'" + Environment.NewLine;
                        strSql = strSql + "       OR UPPER(BARCODE) LIKE '%" + strSearch + "%')" + Environment.NewLine;

                        for (i = 0; i < m_strWhere.Length; i++)
                        {
                            strSql = strSql + m_strWhere[i].ToString() + Environment.NewLine;
                        }
                        strSql = strSql + " ORDER BY A.NAME1, A.ITEM_CODE" + Environment.NewLine;
                    }
                    break;
                case E_HELP_GUBUN.ZIP:
                    {
                        // This mode appends no caller fragments. ZIP_CODE is compared without
                        // UPPER, while SIDO and GUGUN are upper-cased.
                        strSql = strSql + " SELECT ZIP_CODE AS ZIP, '' AS NO, SIDO AS CITY, GUGUN AS STATE " + Environment.NewLine;
                        strSql = strSql + " FROM   ZIP " + Environment.NewLine;
                        strSql = strSql + " WHERE  (ZIP_CODE LIKE '%" + strSearch + "%'" + Environment.NewLine;
                        strSql = strSql + " OR UPPER(SIDO) LIKE '%" + strSearch + "%'" + Environment.NewLine;
                        strSql = strSql + " OR UPPER(GUGUN) LIKE '%" + strSearch + "%') " + Environment.NewLine;
                        strSql = strSql + " ORDER BY SIDO ";
                    }
                    break;
            }

            // Loads the query result into the grid; the checks below read the resulting row count.
            Grid1.FillGrid(strSql);

            // Uses the same focus rule as the Shown handler. AutoSizeCols fits the columns to the
            // loaded content, replacing the widths set in Ps_Form_Setting.
            if (Grid1.Rows.Count > Grid1.Rows.Fixed)
            {
                Grid1.Focus();
                Grid1.AutoSizeCols();
            }
            else
            {
                TxtSearch.Focus();
            }
        }
    }
}
