/*
 * Shows a lookup window of sales-order headers, lets the user filter them by customer name prefix
 * and date range, and hands the chosen row back to the caller. The constructor stores the lookup
 * kind and extra WHERE lines, then builds the grid columns. On Load the window is docked to the
 * right edge of the screen, the date range is set and a first search runs before the key and click
 * handlers are attached. Each search rebuilds the SQL text and refills the grid. Enter or a
 * double-click copies the current grid row into the public dr and closes the form with
 * DialogResult.Yes.
 */
using System;
using System.Data;
using System.Windows.Forms;

using ZENMETOR.Util;

namespace ZENMETOR.Util
{
    public partial class F_HELP_BILL : POSForm
    {
        /// <summary>
        /// Selects both the column layout in Ps_Form_Setting and the query in Ps_Data_Call; only
        /// E_HELP_BILL.ORDER has a case in either switch.
        /// </summary>
        private E_HELP_BILL m_enumGubun;
        /// <summary>
        /// Extra SQL lines from the caller, appended one per line after the name and date filters
        /// and before ORDER BY, so each line has to start with its own AND or OR.
        /// </summary>
        private string[] m_strWhere;
        /// <summary>
        /// Filled by Ps_Return_Data with a copy of the chosen grid row. It is meant to be read by
        /// the caller after ShowDialog returns DialogResult.Yes; until then it is unset.
        /// </summary>
        public DataRow dr;

        /// <summary>
        /// strSearch is put into TxtSearch, so the first search already filters on it as a name
        /// prefix; with no strWhere arguments, params gives an empty array and no extra lines are
        /// added.
        /// </summary>
        public F_HELP_BILL(E_HELP_BILL eGUBUN, string strSearch, params String[] strWhere)
        {
            InitializeComponent();
            m_enumGubun = eGUBUN;
            TxtSearch.Text = strSearch;
            m_strWhere = strWhere;
            // Runs after InitializeComponent because it configures Grid1, which must exist by
            // then.
            Ps_Form_Setting();
        }

        private void F_HELP_BILL_Load(object sender, EventArgs e)
        {
            // The form is 700 pixels wide, as tall as the primary screen's working area, and set
            // flush to its right edge; on a 1920-wide working area the left edge lands at x =
            // 1220.
            this.Size = new System.Drawing.Size(700, System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Height);
            this.Location = new System.Drawing.Point(System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Width-this.Width , 0);
            // Goes back Day-1 days to reach the 1st of the current month; on the 17th it adds -16
            // days. The time of day is kept, but the query only uses the yyyyMMdd part.
            dpkSdate.Value = DateTime.Now.AddDays((1-DateTime.Now.Day));
            // Round-trips today's date through its short date string, which drops the time part.
            dpkEdate.Value = clsUtil.str2dt(DateTime.Now.ToShortDateString());
            chkDate.Checked = true;
            // The first list is read once the month-to-date range is set, as a later search reads it.
            Ps_Data_Call();

            // Handlers are attached only after the first Ps_Data_Call.
            KeyDown += new KeyEventHandler(F_HELP_BILL_KeyDown);
            Shown += new EventHandler(F_HELP_BILL_Shown);
            TxtSearch.KeyPress += new KeyPressEventHandler(TxtSearch_KeyPress);
            TxtSearch.KeyDown += new KeyEventHandler(TxtSearch_KeyDown);
            Grid1.KeyPress += new KeyPressEventHandler(Grid1_KeyPress);
            Grid1.DoubleClick += new EventHandler(Grid1_DoubleClick);
            btnOpen.Click += new EventHandler(btnCmd_Click);
        }

        private void F_HELP_BILL_Shown(object sender, EventArgs e)
        {
            // Focus goes to the grid only when it holds data rows below the header row; otherwise
            // the user starts in the search box.
            if (Grid1.Rows.Count > Grid1.Rows.Fixed)
            {
                Grid1.Focus();
            }
            else
            {
                TxtSearch.Focus();
            }
        }

        private void Grid1_DoubleClick(object sender, EventArgs e)
        {
            Ps_Return_Data();
        }

        private void Grid1_KeyPress(object sender, KeyPressEventArgs e)
        {
            switch (e.KeyChar)
            {
                // Enter in the grid picks the current row.
                case (char)13:
                    Ps_Return_Data();
                    break;
            }
        }

        private void TxtSearch_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                // The Down arrow moves from the search box into the results.
                case Keys.Down:
                    Grid1.Focus();
                    break;
            }
        }

        private void TxtSearch_KeyPress(object sender, KeyPressEventArgs e)
        {
            switch (e.KeyChar)
            {
                // Enter in the search box runs the search again with the current text and dates.
                case (char)13:
                    Ps_Data_Call();
                    break;
            }
        }

        private void F_HELP_BILL_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Escape:
                    Close();
                    break;
            }
        }

        private void btnCmd_Click(object sender, EventArgs e)
        {
            // The cast assumes the sender is a POSButton; btnOpen is the only control wired to
            // this handler.
            POSButton btn = (POSButton)sender;

            switch (btn.Name.ToString())
            {
                case "btnOpen":
                    Ps_Data_Call();
                    break;
            }
        }

        private void Ps_Return_Data()
        {
            int i;
            DataTable dt = new DataTable();
            DataColumn dc;
            // With only the header row there is nothing to return, so the form stays open and dr
            // is not changed.
            if (Grid1.Rows.Count == Grid1.Rows.Fixed)
            {
                return;
            }

            // The table gets one column per grid column, hidden HDATE and HNO included, so the
            // caller can read them by the grid column names.
            for (i = 0; i < Grid1.Cols.Count; i++)
            {
                dc = new DataColumn(Grid1.Cols[i].Name);
                dt.Columns.Add(dc);
            }

            dr = dt.NewRow();
            // col holds Grid1.Row, the current row index, and is used as the row index in
            // Grid1[col, i].
            int col = Grid1.Row;
            for (i = 0; i < Grid1.Cols.Count; i++)
            {
                dr[i] = Grid1[col, i];
            }

            this.DialogResult = DialogResult.Yes;
            Close();

        }

        private void Ps_Form_Setting()
        {
            int intCol;
            // Row 0 is the only fixed row and holds the header captions; data rows start at 1.
            Grid1.Rows.Fixed = 1;
            // The columns are reset to zero and then added one at a time, with intCol tracking the
            // index of the column just added.
            Grid1.Cols.Count = 0;
            Grid1.Rows.Count = Grid1.Rows.Fixed;

            switch (m_enumGubun)
            {
                case E_HELP_BILL.ORDER:
                    this.Text = clsConfig.getmsg("5060");//매출
                    
                    #region 그리드 세팅

                    intCol = 0;
                    Grid1.Cols.Count++;
                    Grid1.Cols[intCol].Visible = false;
                    Grid1[0, intCol] = "HDATE";
                    Grid1.Cols[intCol].Name = "HDATE";
                    intCol++;

                    Grid1.Cols.Count++;
                    Grid1.Cols[intCol].Visible = false;
                    Grid1[0, intCol] = "HNO";
                    Grid1.Cols[intCol].Name = "HNO";
                    intCol++;

                    Grid1.Cols.Count++;
                    Grid1.Cols[intCol].Visible = true;
                    Grid1[0, intCol] = clsConfig.getmsg("1229");//#
                    Grid1.Cols[intCol].Name = "NO";
                    Grid1.Cols[intCol].TextAlign = C1.Win.C1FlexGrid.TextAlignEnum.CenterCenter;
                    Grid1.Cols[intCol].Width = 30;
                    intCol++;

                    Grid1.Cols.Count++;
                    Grid1.Cols[intCol].Visible = true;
                    Grid1[0, intCol] = clsConfig.getmsg("1262");//거래처명
                    Grid1.Cols[intCol].Name = "LASTNAME";
                    Grid1.Cols[intCol].TextAlign = C1.Win.C1FlexGrid.TextAlignEnum.LeftCenter;
                    Grid1.Cols[intCol].Width = 100;
                    intCol++;

                    Grid1.Cols.Count++;
                    Grid1.Cols[intCol].Visible = true;
                    Grid1[0, intCol] = clsConfig.getmsg("5023");//일자
                    Grid1.Cols[intCol].Name = "S_HDATE";
                    Grid1.Cols[intCol].TextAlign = C1.Win.C1FlexGrid.TextAlignEnum.CenterCenter;
                    Grid1.Cols[intCol].Width = 100;
                    intCol++;

                    Grid1.Cols.Count++;
                    Grid1.Cols[intCol].Visible = true;
                    Grid1[0, intCol] = clsConfig.getmsg("5023");//번호
                    Grid1.Cols[intCol].Name = "S_HNO";
                    Grid1.Cols[intCol].TextAlign = C1.Win.C1FlexGrid.TextAlignEnum.CenterCenter;
                    Grid1.Cols[intCol].Width = 100;
                    intCol++;
                    
                    Grid1.Cols.Count++;
                    Grid1.Cols[intCol].Visible = true;
                    Grid1[0, intCol] = clsConfig.getmsg("1663");//상태
                    Grid1.Cols[intCol].Name = "STATE";
                    Grid1.Cols[intCol].TextAlign = C1.Win.C1FlexGrid.TextAlignEnum.CenterCenter;
                    Grid1.Cols[intCol].Width = 100;
                    intCol++;

                    Grid1.Cols.Count++;
                    Grid1.Cols[intCol].Visible = true;
                    Grid1[0, intCol] = clsConfig.getmsg("5034");//공급가액
                    Grid1.Cols[intCol].Name = "AMT";
                    Grid1.Cols[intCol].TextAlign = C1.Win.C1FlexGrid.TextAlignEnum.RightCenter;
                    Grid1.Cols[intCol].Width = 100;
                    intCol++;

                    Grid1.Cols.Count++;
                    Grid1.Cols[intCol].Visible = true;
                    Grid1[0, intCol] = clsConfig.getmsg("5041");//부가세
                    Grid1.Cols[intCol].Name = "VAT";
                    Grid1.Cols[intCol].TextAlign = C1.Win.C1FlexGrid.TextAlignEnum.RightCenter;
                    Grid1.Cols[intCol].Width = 100;
                    intCol++;

                    Grid1.Cols.Count++;
                    Grid1.Cols[intCol].Visible = true;
                    Grid1[0, intCol] = clsConfig.getmsg("1585");//합계
                    Grid1.Cols[intCol].Name = "SUMAMT";
                    Grid1.Cols[intCol].TextAlign = C1.Win.C1FlexGrid.TextAlignEnum.RightCenter;
                    Grid1.Cols[intCol].Width = 100;
                    intCol++;

                    Grid1.Cols.Count++;
                    Grid1.Cols[intCol].Visible = true;
                    Grid1[0, intCol] = clsConfig.getmsg("5037");//비고
                    Grid1.Cols[intCol].Name = "NOTE";
                    Grid1.Cols[intCol].TextAlign = C1.Win.C1FlexGrid.TextAlignEnum.LeftCenter;
                    Grid1.Cols[intCol].Width = 100;

                    // The first three columns, the two hidden keys and the number column, become
                    // fixed columns.
                    Grid1.Cols.Fixed = 3;
                    Grid1.Cols.Frozen = 0;
                    #endregion
                    break;
            }
        }

        private void Ps_Data_Call()
        {
            string strQry = "";

            // Removes the previous results and keeps only the header row.
            Grid1.Rows.Count = Grid1.Rows.Fixed;

            int i;
            switch (m_enumGubun)
            {
                case E_HELP_BILL.ORDER: //매출

                    strQry += " SELECT " + Environment.NewLine;
                    strQry += "     A.HDATE, A.HNO, '' AS NO, B.LASTNAME, " + Environment.NewLine;
                    // Maps the stored state code to display text taken from clsConfig; a code
                    // outside 0, 1, 2, 8 and 9 has no WHEN branch, so its STATE is NULL.
                    strQry += "     CASE A.STATE " + Environment.NewLine;
                    strQry += "         WHEN '0' THEN '" + clsConfig.getmsg("5051") + "'" + Environment.NewLine;//"등록"
                    strQry += "         WHEN '1' THEN '" + clsConfig.getmsg("5052") + "'" + Environment.NewLine;//"미입금"
                    strQry += "         WHEN '2' THEN '" + clsConfig.getmsg("5053") + "'" + Environment.NewLine;//"입금"
                    strQry += "         WHEN '8' THEN '" + clsConfig.getmsg("5054") + "'" + Environment.NewLine;//"정지"
                    strQry += "         WHEN '9' THEN '" + clsConfig.getmsg("5055") + "'" + Environment.NewLine;//"해지"
                    strQry += "     END AS STATE, " + Environment.NewLine;
                    strQry += "     A.HDATE, A.HNO, A.AMT, A.VAT, (A.AMT+A.VAT) AS SUMAMT, '' AS NOTE" + Environment.NewLine;
                    strQry += " FROM PURCHASE_ORDER_H A" + Environment.NewLine;
                    strQry += "     INNER JOIN CUSTOMER B ON B.CUSTOMER_CODE = A.CUSTOMER_CODE" + Environment.NewLine;
                    // LastName is matched as a prefix through LIKE with a trailing %, using an N''
                    // Unicode literal; an empty search box matches every customer.
                    strQry += " WHERE B.LASTNAME LIKE N'" + CFlex.Gf_Get_Text(TxtSearch.Text) + "%'" + Environment.NewLine;
                    if (chkDate.Checked) {
                        // The range is applied only while chkDate is checked. BETWEEN includes
                        // both ends, and both dates are written as yyyyMMdd text.
                        strQry += "   AND A.HDATE BETWEEN '" + dpkSdate.Value.ToString("yyyyMMdd") + "' AND '" + dpkEdate.Value.ToString("yyyyMMdd") + "'" + Environment.NewLine;
                    }

                    for (i = 0; i < m_strWhere.Length; i++)
                    {
                        strQry += m_strWhere[i].ToString() + Environment.NewLine;
                    }
                    // Results are sorted by customer name, then by date and number within each
                    // customer.
                    strQry += " ORDER BY B.LASTNAME, A.HDATE, A.HNO" + Environment.NewLine;

                    break;

            }

            Grid1.FillGrid(strQry);
            // The grid keeps focus and is auto-sized only when the search returned rows; otherwise
            // the cursor goes back to the search box for a new try.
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
