/*
 * A C1FlexGrid subclass that fills itself from string arrays, DataSets, DataTables or SQL text run
 * through clsDBProcess, then sets column alignment, data type and format from column names,
 * captions or format keys, using values read from clsConfig. OnAfterRowColChange restyles the row
 * being left and the row being entered. Rows whose HIDE column holds 1 or true get the
 * strike-through styles built by initCustomStyles, and those styles are added back after a data
 * refresh. The busepos flag locks or unlocks editing, resizing and dragging, and also turns the
 * row restyling off. A right click can attach a context menu whose Choose Columns dialog edits
 * GridColumnSettings through FlexGridHelper.
 */
using System;
using System.Collections;
using System.Data;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using ZENMETOR.Util.GridHelper;

using C1.Win.C1FlexGrid;
using System.Collections.Generic;

namespace ZENMETOR.Util
{
	public class POSGrid : C1.Win.C1FlexGrid.C1FlexGrid
	{
		#region Component Designer generated code
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		/// <summary>
		/// Not attached at construction; POSGrid_MouseDown assigns it as the grid's
		/// ContextMenuStrip on the first right click when ShowColumnChooser is true.
		/// </summary>
		private ContextMenuStrip contextMenuStrip1;
		private ToolStripMenuItem chooseColumnMenuItem;
		private ToolStripMenuItem resetColumnSetting;
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (chooseColumnMenuItem != null)
						chooseColumnMenuItem.Dispose();
					if (contextMenuStrip1 != null)
						contextMenuStrip1.Dispose();
				if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
			
		}
		/// <summary>
		/// Rows.Count = 1 leaves only the header row, which is the same empty state the fill
		/// methods reset to before adding rows.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(POSGrid));
			this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.chooseColumnMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.resetColumnSetting = new System.Windows.Forms.ToolStripMenuItem();
			this.contextMenuStrip1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
			this.SuspendLayout();
			// 
			// contextMenuStrip1
			// 
			this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.resetColumnSetting,
			this.chooseColumnMenuItem});
			this.contextMenuStrip1.Name = "contextMenuStrip1";
			this.contextMenuStrip1.Size = new System.Drawing.Size(154, 48);
			// 
			// chooseColumnMenuItem
			// 
			this.chooseColumnMenuItem.Name = "chooseColumnMenuItem";
			this.chooseColumnMenuItem.Size = new System.Drawing.Size(153, 22);
			this.chooseColumnMenuItem.Text = "Choose Columns";
			this.chooseColumnMenuItem.Click += new System.EventHandler(this.chooseColumnMenuItem_Click);
			// 
			// resetColumnSetting
			// 
			this.resetColumnSetting.Name = "resetColumnSetting";
			this.resetColumnSetting.Size = new System.Drawing.Size(153, 22);
			this.resetColumnSetting.Text = "Reset to default";
			this.resetColumnSetting.Click += new System.EventHandler(this.resetColumnSetting_Click);
			// 
			// POSGrid
			// 
			this.AllowDragging = C1.Win.C1FlexGrid.AllowDraggingEnum.None;
			this.AllowResizing = C1.Win.C1FlexGrid.AllowResizingEnum.None;
			this.BackColor = System.Drawing.Color.White;
			this.ColumnInfo = "1,0,0,0,0,100,Columns:";
			this.ExtendLastCol = true;
			this.FocusRect = C1.Win.C1FlexGrid.FocusRectEnum.None;
			this.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.KeyActionEnter = C1.Win.C1FlexGrid.KeyActionEnum.None;
			this.Rows.Count = 1;
			this.Rows.DefaultSize = 18;
			this.Rows.MinSize = 30;
			this.SelectionMode = C1.Win.C1FlexGrid.SelectionModeEnum.Row;
			this.StyleInfo = resources.GetString("$this.StyleInfo");
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.POSGrid_KeyDown);
			this.SelChange += new System.EventHandler(this.POSGrid_SelChange);
			this.AfterDataRefresh += new System.ComponentModel.ListChangedEventHandler(this.POSGrid_AfterDataRefresh);
			this.contextMenuStrip1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this)).EndInit();
			this.ResumeLayout(false);

		}
		
		#endregion
		
		/// <summary>
		/// Holds the DataSet last passed to FillGrid(DataSet) and is returned by getDataSet. It
		/// starts as an empty DataSet, so getDataSet returns non-null until a caller passes null.
		/// </summary>
		private System.Data.DataSet m_ds = new System.Data.DataSet();

		private object m_tagEx;
		private object m_Userdata2;
		private bool m_brightuse;
		/// <summary>
		/// Backing field for busepos; while true, OnAfterRowColChange skips its row restyling.
		/// </summary>
		private bool m_usepos;
		private bool m_autosize;
		
		
		//default constructor
		//주의: makereport에 쓰일 경우 AutoSizeCols()가 가동하지 않으므로 이를 주의
		public POSGrid()
		{
			// InitializeComponent runs first so the Arial 9 font it sets is the one
			// initCustomStyles copies into the strike-through hide style.
			InitializeComponent();
			// to prevent flicker
			this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);

			this.UpdateStyles();

			// event hook
			this.MouseDown += POSGrid_MouseDown;

			// Init customized styles
			initCustomStyles();
		}


        
		/// <summary>
		/// 이동 범위가 변할 때 해당 처리를 수행
		/// </summary>
		/// <param name="e"></param>
		protected override void OnAfterRowColChange(C1.Win.C1FlexGrid.RangeEventArgs e)
		{
			// The base call raises AfterRowColChange to subscribers before the restyling below.
			// The restyling then runs only when busepos is false and selection is by row or row
			// range.
			base.OnAfterRowColChange(e);

			if(busepos)
				return;

			if(!(this.SelectionMode == SelectionModeEnum.Row || this.SelectionMode == SelectionModeEnum.RowRange))
				return;
			// Any ArgumentException from the range or cell lookups ends the restyling for this
			// move without rethrowing.
			try
			{
				//Old Cell 다시 설정
				
				C1.Win.C1FlexGrid.CellRange cr = e.OldRange;

				//row header 색상 변경 예외처리한다

				if(e.NewRange.r1  < 1 || e.OldRange.r1 < 1)
					return;
			
				// Moves from or to the header row were returned above, so r1 is at least 1 from
				// here on. hidecol is -1 when no column is named HIDE, and that turns off all hide
				// styling below.
				int hidecol = this.Cols.IndexOf("HIDE");
				bool hideyn = false;
				
				

				// crrow covers the whole old row, from the first non-fixed column to the last
				// column, while cr is only the selected range.
				C1.Win.C1FlexGrid.CellRange crrow = this.GetCellRange(cr.r1, this.Cols.Fixed, cr.r2, this.Cols.Count - 1);
				if (!cr.Equals(null))
				{
					// A row counts as hidden when its HIDE cell reads "1" or "true" in any letter
					// case; for example "True" lowers to "true". A null cell counts as visible.
					if (hidecol >= 0 )
						hideyn = !(this[cr.r1, hidecol] == null) && (this[cr.r1, hidecol].ToString() == "1" || this[cr.r1, hidecol].ToString().ToLower() == "true") ;

					// A hidden row that loses the selection gets HideStyle back across its full
					// width. A visible row only has its range style cleared, which drops the
					// _focus style set when it was entered.
					if (hidecol >= 0 && hideyn != false )
					{
						crrow.Style = this.Styles["HideStyle"];
					}
					else if (cr.r1 > 0 && cr.Style != null)
						cr.Style = null;
				}

				// The new range is handled the same way. crrow is styled before cr, so the
				// selected cells end up with the focus-cell style laid over the row style.
				cr = e.NewRange;
				
				crrow = this.GetCellRange(cr.r1, this.Cols.Fixed, cr.r2, this.Cols.Count - 1);
				hideyn = false;
				if (!cr.Equals(null))
				{
					
					if (hidecol >= 0 )
						hideyn = !(this[cr.r1, hidecol] == null) && (this[cr.r1, hidecol].ToString() == "1" || this[cr.r1, hidecol].ToString().ToLower() == "true"); 
					
					if (hideyn )
					{
						crrow.Style = _hideStyleFocus;
						cr.Style = _hideStyleFocusCell;
					}
					else if (cr.r1 > 0)
						cr.Style = _focus;
				}
					
			}
			catch(System.ArgumentException)
			{
			}
		}


		/// <summary>
		/// A menu set by a caller is left in place; only a grid with no ContextMenuStrip gets the
		/// column chooser. Once assigned, it stays attached for later clicks.
		/// </summary>
		private void POSGrid_MouseDown(object sender, MouseEventArgs e)
		{
			//right mouse pressed

			switch (e.Button)
			{
				case MouseButtons.Right:
					if (ShowColumnChooser && this.ContextMenuStrip == null)
					{
						//컨택스트 메뉴가 없으면(사용자가 새로 만든게 아니고 simplegrid 디폴트 컨텍스트메뉴) 컬럼설정 메뉴로 바꾸고 표시한다
						ContextMenuStrip = contextMenuStrip1;
					}

					break;
			}
		}

		private void POSGrid_AfterRowColChange(object sender, C1.Win.C1FlexGrid.RangeEventArgs e)
		{			
					
		}

		

		#region "Properties"
		/// <summary>
		/// tag값 추가 A/S 처리할 때 필요할 수 있음
		/// </summary>
		[Category("POSProperty")]
		[Description("Tag Extension")]
		public object TagEx
		{
			get
			{
				return m_tagEx;
			}
			set
			{
				m_tagEx = value;
			}
		}

		/// <summary>
		/// userdata2
		/// </summary>
		[DescriptionAttribute("User Data 2"), Category("POSProperty")]
		public object UserData2
		{
			get
			{
				return m_Userdata2;
			}
			set
			{
				m_Userdata2 = value;
			}
		}

			 /// <summary>
			 /// Setting the same value returns at once, so the Allow* settings change only on a
			 /// real change. Because m_usepos starts false, assigning false to a new grid does
			 /// nothing; the unlock branch runs only after a true. Turning it back to true does not
			 /// reset AllowSorting.
			 /// </summary>
			 [Category("POSProperty")]
		[DefaultValue(false)]
        [Description("Is this Grid use POS?")]
		public bool busepos
		{
			get
			{
				return m_usepos;
			}
			set
			{
				if(m_usepos == value)
					return;
				m_usepos = value;
				if(m_usepos)  //시작할때만 세팅
				{
					this.AllowEditing = false;
					this.AllowResizing = AllowResizingEnum.None;
					this.AllowDragging = AllowDraggingEnum.None; 
						
									
				}
				else //grid쿼리설정에서만 사용하고 수정쿼리에서 재설정하지 않을 것
				{
					this.AllowEditing = true;
					this.AllowResizing = AllowResizingEnum.Both;
					this.AllowSorting  = AllowSortingEnum.SingleColumn;
					this.AllowDragging = AllowDraggingEnum.Both; 
				}
			}
		}
		
		
		
		[Category("POSProperty"),Description("Use Search PopUp with Right Click ")]
		public bool BRightSearch
		{
			get
			{
				return m_brightuse;
			}
			set
			{
				m_brightuse = value;
			}
		}

		[DescriptionAttribute("Use AutoSizeCols "), Category("POSProperty")]
		public bool UseAutoSizeCol
		{
			get
			{
				return m_autosize;
			}
			set
			{
				m_autosize = value;
			}
		}

		[Description("Right Click Show Column Chooser Context Menu")]
		[Category("POSProperty")]
		[DefaultValue(false)]
		public bool ShowColumnChooser
		{
			get;
			set;
		}

		/// <summary>
		/// Stays null until Choose Columns is first used, and resetColumnSetting_Click sets it back
		/// to null. It is hidden from designer serialization, so it is built at run time only.
		/// </summary>
		[Description("Grid Column Settings")]
		[Category("POSProperty")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public GridHelper.GridColumnSettingCollection GridColumnSettings
		{
			get;
			set;
		}
		#endregion "Properties"


		/// <summary>
		/// ArrayList를 throw 해서 Grid를 채운다
		/// 
		/// 컬럼 셋을 채울 때 이름체크를 하여 numeric column 에 대한 처리를 한다
		/// (AMT, PRICE, VAT, POINT 등의 컬럼, 대소문자 구분함)
		/// </summary>
		public void FillGrid(ArrayList al)
		{
			// Columns are left as they are; each list element must be a string[] whose values are
			// placed in column order by AddItem.
			this.Rows.Count = 1;

			//채운다
			for(int i = 0 ; i < al.Count ; i++)
			{
				string[] str = (string[])al[i];
				this.AddItem(str);
			}
			

			//column 정보로 정렬방식 보정
			for (int noc = 0; noc < this.Cols.Count; noc++)
			{
				string cn = Cols[noc].Name;
				
				
				// Column names are matched case-sensitively. Each matching column's cells are
				// parsed to double so they sort and format as numbers.
				switch (cn)
				{
					case "COST":
					case "AMT":
					case "BANK":
					case "BIV_AMT":
					case "CARD":
					case "CMM13" :
					case "CMM15":
					case "CMM23":
					case "CMM25":
					case "DC_ALL":
					case "DC_AMT":
					case "DELIVERY_EMPCHARGE":
					case "DELIVERY_FEE":
					case "SAHETC":
					case "TAX":
					case "TIP_ALL":
					case "TIP_AMT":
					case "PAYRATE":
					case "PRICE":
					case "SPRICE":
					case "VAT":
					case "DC_RATE":
					case "TIP_RATE":
					case "IVCONVERT":
					case "ADDPOINT":
					case "POINT":
					case "USEPOINT":
						double dTempvalue;
						// Row 0 is the header and is skipped.
						foreach (Row r in this.Rows)
						{
							if (r.Index <= 0) continue;
							try
							{

								// A failed parse stores 0: "abc" becomes 0.0, while "1,200" parses
								// to 1200 where the current culture uses comma as the group
								// separator. A null cell throws in ToString, and the empty catch
								// leaves that cell unchanged.
								double.TryParse(this[r.Index, cn].ToString(), out dTempvalue);
								this[r.Index, cn] = dTempvalue;
							}
							catch { }
						}
						break;
				}
			}
		}

		/// <summary>
		/// Only Tables[0] is read. Columns are rebuilt with name and caption equal to the DataTable
		/// column name, and painting is held off until ApplyStyles and AutoSizeCols have run.
		/// </summary>
		public void FillGrid(DataSet ds)
		{
			Redraw = false;

			m_ds = ds;
			//클리어
			this.Rows.Count = 1;
			//컬럼 초기화
			this.Cols.Count = 0;
						
			//컬럼 채우기
			for (int i = 0; i < ds.Tables[0].Columns.Count; i++)
			{
				var cols = Cols.Add();
				cols.Name = ds.Tables[0].Columns[i].ColumnName;
			  	cols.Caption = ds.Tables[0].Columns[i].ColumnName;
			  	cols.TextAlignFixed = TextAlignEnum.CenterCenter;
			}

			//채운다
			for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
				this.AddItem(ds.Tables[0].Rows[i].ItemArray);

			ApplyStyles();
			this.AutoSizeCols();

			Redraw = true;
		}

		/// <summary>
		/// A dictionary key replaces the caption only when it equals a column name exactly.
		/// Captions then pass through ApplyStyles, so a caption written as [X] hides its column and
		/// &lt;X&gt; is swapped for a clsConfig message. An empty dictionary falls back to
		/// FillGrid(ds).
		/// </summary>
		public void FillGrid(DataSet ds, Dictionary<string,string> captionList)
		{
			if (captionList.Count > 0)
			{
				Redraw = false;
				m_ds = ds;
				//클리어
				this.Rows.Count = 1;
				//컬럼 초기화
				this.Cols.Count = 0;

				//컬럼 채우기
				for (int i = 0; i < ds.Tables[0].Columns.Count; i++)
				{
					Column cols = Cols.Add();
					cols.Name = ds.Tables[0].Columns[i].ColumnName;
					cols.Caption = ds.Tables[0].Columns[i].ColumnName;
				 
					foreach (var key in captionList.Keys)
					{
						if(key == ds.Tables[0].Columns[i].ColumnName)
							cols.Caption = captionList[key];
					}
			 
					cols.TextAlignFixed = TextAlignEnum.CenterCenter;
				}

				//채운다
				for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
					this.AddItem(ds.Tables[0].Rows[i].ItemArray);

				ApplyStyles();
				this.AutoSizeCols();
				Redraw = true;

			}
			else
			{
				FillGrid(ds);
			}
		}

		/// <summary>
		/// Replaces the rows but keeps the current columns and styles; each row's ItemArray fills
		/// the columns in order. Neither ApplyStyles nor m_ds is updated.
		/// </summary>
		public void RefreshGrid(DataRow[] rows)
		{
			this.Rows.Count = 1;

			foreach (var row in rows)
				this.AddItem(row.ItemArray);
		}

		public DataSet getDataSet()
		{
			if(m_ds != null)return m_ds;
			else return null;
		}

		public void ApplyStyles()
		{
			string strsetformat="";


			System.Collections.ArrayList al = new System.Collections.ArrayList();

			System.Collections.ArrayList almap = new System.Collections.ArrayList();

			al = clsConfig.getPairvals("FM");  //Get String Format

			for (int i = 0; i < al.Count; i++)
			{
				string[] strstr = (string[])al[i];
				almap.Add(strstr[1]);
			}

			for (int noc = 0; noc < this.Cols.Count; noc++)
			{
				// The bracket test uses the caption as it stands, before any <...> replacement
				// below.
				var cap = Cols[noc].Caption;
				var name = Cols[noc].Name;                   

				//캡션에 Bracket []넣으면 해당 항목은 숨김
				if (cap.StartsWith("[") & cap.EndsWith("]"))
					Cols[noc].Visible = false;

				// Replace removes every < and > in the caption, not only the outer pair; for
				// example <TOTAL> looks up getmsg("TOTAL").
				if (cap.StartsWith("<") && cap.EndsWith(">"))
				{
					cap = cap.Replace("<", "");
					cap = cap.Replace(">", "");
					Cols[noc].Caption = clsConfig.getmsg(cap);

				}

				string cn = Cols[noc].Name;
                 
				// Matching here is by column Name, not caption, so a column renamed through
				// captionList keeps its name-based formatting.
				switch (cn)
				{
					case "COST":
					case "AMT":
					case "BANK":
					case "BIV_AMT":
					case "CARD":
					case "CMM13":
					case "CMM15":
					case "CMM23":
					case "CMM25":
					case "DC_ALL":
					case "DC_AMT":
					case "DELIVERY_EMPCHARGE":
					case "DELIVERY_FEE":
					case "SAHETC":
					case "TAX":
					case "TIP_ALL":
					case "TIP_AMT":
					case "PAYRATE":
						// Every money column and the price columns take the same format read for
						// code "102", so changing that config value changes all of them.
						clsConfig.getformat("102", ref strsetformat);
						Cols[noc].Format = strsetformat;
						Cols[noc].TextAlign = TextAlignEnum.RightCenter;
						Cols[noc].DataType = typeof(double);
						break;
					case "PRICE":
					case "가격":
					case "SPRICE":
						clsConfig.getformat("102", ref strsetformat);
						Cols[noc].Format = strsetformat;
						Cols[noc].TextAlign = TextAlignEnum.RightCenter;
						Cols[noc].DataType = typeof(double);
						break;
					case "VAT":
						Cols[noc].TextAlign = TextAlignEnum.RightCenter;
						Cols[noc].DataType = typeof(double);
						break;
					case "DC_RATE":
					case "TIP_RATE":
						Cols[noc].TextAlign = TextAlignEnum.RightCenter;
						Cols[noc].DataType = typeof(double);
						break;
					case "IVCONVERT":
						Cols[noc].TextAlign = TextAlignEnum.RightCenter;
						Cols[noc].DataType = typeof(double);
						break;
					case "ADDPOINT":
					case "POINT":
					case "USEPOINT":
						Cols[noc].TextAlign = TextAlignEnum.RightCenter;
						Cols[noc].DataType = typeof(double);
						break;
					// Date and time names are only centred; no format or data type is set for
					// them.
					case "END_DATE":
					case "BIRTHDAY":
					case "ENTRYDATE":
					case "HDATE":
					case "MARRIAGEDATE":
					case "POSSERTDATE":
					case "YYYYMM":
					case "APPLYDATE":
					case "CHKECK_DATE":
					case "FIRST_DATE":
					case "LASTVISITDATE":
					case "REG_DATE":
					case "RESERVATION_DATE":
					case "RESERVATION_REGDATE":
					case "START_DATE":
					case "LAST_DATE":
					case "END_TIME":
					case "START_TIME":  //시작정렬
					case "USETIME":
						Cols[noc].TextAlign = TextAlignEnum.CenterCenter;
						break;
					case "ITEMTYPE":	//식자재항목구분
						Cols[noc].TextAlign = TextAlignEnum.CenterCenter;
						break;
					case "ITEM_CODE":   //식자재항목코드
						Cols[noc].TextAlign = TextAlignEnum.CenterCenter;
						break;



				}
			}
		}
		/// <summary>
		/// 쿼리 Select 문을 넣으면  해당 Grid가 Bind된 Datatable에서 Grid를 형성한다. 
		/// </summary>
		/// <param name="QueryStr">쿼리 Select 문</param>
		public void FillGridList(string QueryStr)
		{
            
			// The result table is bound as DataSource rather than copied in, and m_ds is left
			// unchanged. SetGrid_Format runs before binding, so it converts the formats of the
			// columns present before the new data arrives.
			DataTable dt = new DataTable();
			Cursor.Current = Cursors.WaitCursor;

			SetGrid_Format();

			clsDBProcess.DBSelect(QueryStr, dt);

		
			this.DataSource = dt;
			this.Redraw = true;
			Cursor.Current = Cursors.Default;
		}
		/// <summary>
		/// 헤더 행에 컬럼 제목을 채운다
		/// </summary>
		/// <param name="titlecol">컬럼 제목</param>
		public void FillGridTitle(params string[] titlecol)
		{
			// Titles go into header row 0 starting at column 0, fixed columns included.
			for (int i = 0; i < titlecol.Length; i++)
			{
				this[0, i] = titlecol[i];
			}
		}
		/// <summary>
		/// 그리드 형식을 설정하고 지정한 컬럼을 숨긴다
		/// </summary>
		/// <param name="hcol">숨길 컬럼 index</param>
		public void FillGridFormat(List<int> hcol)
		{
			SetGrid_Format();

			// The indexes count from column 0, fixed columns included.
			for (int c = 0; c < hcol.Count; c++)
			{
				Cols[hcol[c]].Visible = false;
			}
		}
        
		/// <summary>
		/// 쿼리 Select 후 항목만큼 그리드를 채운다
		/// </summary>
		/// <param name="QueryStr">쿼리 Select 문</param>
		public void FillGridDT(string QueryStr)
		{
			DataTable odt = new DataTable();

			SetGrid_Format();
			Cursor.Show();
			Cursor.Current = Cursors.WaitCursor;

			clsDBProcess.DBSelect(QueryStr, odt);			

			initCustomStyles();
			this.Rows.Count = 1;
			Redraw = false;
			
			// Only the number of result rows is used here. Each added row holds "111" in its first
			// cell and null in the others.
			string[] str=new string[odt.Columns.Count];
			str[0] = "111";
			for (int i = 0; i < odt.Rows.Count; i++)
			{
				this.AddItem(str);
			}
			Redraw = true;
			Cursor.Current = Cursors.Default;

		}
		/// <summary>
		/// 쿼리 Select 결과로 그리드를 채운다
		/// </summary>
		/// <param name="QueryStr">쿼리 Select 문</param>
		public void FillGrid(string QueryStr)
		{

			SetGrid_Format();					

			Cursor.Show();
			Cursor.Current = Cursors.WaitCursor;
			ArrayList al = new ArrayList();
			// An empty query returns here, after the wait cursor was set and before the existing
			// rows are cleared.
			if (string.IsNullOrEmpty(QueryStr)) return;
			clsDBProcess.DBSelect(QueryStr, al);			

			initCustomStyles();
			
			this.Rows.Count = 1;
			Redraw = false;

			for (int i = 0; i < al.Count; i++)
			{
				string[] str = (string[])al[i];
				// A NO column gets a 1-based running number that overwrites the query's own value.
				// For example, the third result (i = 2) gets "3" and lands in grid row 3, one
				// below its index because of the header.
				if (this.Cols.IndexOf("NO") > -1)
				    str[this.Cols.IndexOf("NO")] = (i + 1).ToString();
				this.AddItem(str);

				//숨김일 경우 회색 표시

				if (this.Cols.IndexOf("HIDE") <= -1) continue;
			    // Here only the exact text "1" marks a hidden row, unlike the selection code,
			    // which also accepts "true".
			    if (str[this.Cols.IndexOf("HIDE")] != "1") continue;
			    var crhideRow = this.GetCellRange(i + 1, 0, i + 1, str.GetLength(0) - 1);
			    crhideRow.Style = this.Styles["HideStyle"];

			}
			
			
			Redraw = true;
			Cursor.Current = Cursors.Default;
		}


		private void POSGrid_KeyDown(object sender, KeyEventArgs e)
		{
		} 


		//child node 읽기
		public int GetChild(C1.Win.C1FlexGrid.Node _node, bool ball,  ArrayList _al)
		{
			int _cnt = 0;

			for (int ir = 1; ir < this.Rows.Count; ir++)
			{
				// Every row is scanned for a node whose parent sits in _node's row, and matches
				// are appended to _al in grid order. With ball set, each child that has its own
				// children is searched at once, so descendants follow directly after their parent.
				if (this.Rows[ir].Node.GetNode(C1.Win.C1FlexGrid.NodeTypeEnum.Parent) != null
					&& this.Rows[ir].Node.GetNode(C1.Win.C1FlexGrid.NodeTypeEnum.Parent).Row == _node.Row)
				{
					_al.Add(this.Rows[ir].Node);
					if (this.Rows[ir].Node.Children != 0)
					{
						//child 있으면 하위까지 all
						if (ball)
							GetChild(this.Rows[ir].Node, ball, _al);
					}
				}
			}
			return _cnt;
		}

		public bool hasChild(C1.Win.C1FlexGrid.Node _node)
		{
			if (_node.Children != 0)
				return true;

			return false;
		}

		//해당 index 로우값을 가진 항목ㅁ들 찾기
		public ArrayList FindRows(string _colname, string _value)
		{
			ArrayList al = new ArrayList();

			int i = -1;

			// The search is case-insensitive and whole-cell, starts at row 1 and does not wrap
			// around the grid.
			i = this.FindRow(_value ,1, this.Cols.IndexOf(_colname), false, true, false);

			while (i != -1)
			{
				if (i != -1)
				{
					al.Add(this.Rows[i]);
				}
				
				// Each search restarts one row below the last hit, so each matching row is added
				// once, in order. For example, with matches at rows 2 and 5, the search from row 3
				// finds 5 and the search from row 6 returns -1.
				i = this.FindRow(_value ,i + 1, this.Cols.IndexOf(_colname), false, true, false);
				
			}

			return al;
		}

		public void FillGrid(DataTable dt)
		{
			var rows = new ArrayList();

			foreach (DataRow row in dt.Rows)
			{
				var values = new string[dt.Columns.Count];
				for (int i = 0; i < dt.Columns.Count; i++)
				{
					// DBNull becomes an empty string here, and FillGrid(ArrayList) then turns it
					// into 0 in any numeric-named column.
					values[i] = row[i].ToString();
				}

				rows.Add(values);
			}
			FillGrid(rows);
		}
		/// <summary>
		/// The numeric values are appended to "FM" to form config codes in SetGrid_ColFormat; for
		/// example Amount gives "FM102".
		/// </summary>
		public enum GridFormatID
		{
			QTY = 100,
			UnitPrice = 101,
			Amount = 102,
			TAX = 103,
			Point = 104,
			Date = 105,
			ETC = 106,
			Weight = 107,
            TIME=108,
            DATETIME=109,
            Price=110,
            POSQTY = 200,
            POSPrice = 201,
            POSWeight = 202,
            POSETC = 203,
		}

	   
		#region ColorHelper
		/// <summary>
		/// Convert Hex Color Code to C# Color for POS Color Config value
		/// </summary>
		/// <param name="hexcolorcode"></param>
		/// <param name="diableTransparentColor">Disable Transparency Value in Color Code ex) not including #FFCCBBAA, but including #FFCCBB </param>
		/// <returns></returns>
		private Color ColorFromHex(string hexcolorcode, bool diableTransparentColor)
		{
			// Any parse failure, or a code shorter than six characters, leaves the result White.
			Color color = Color.White;

			try
			{
				if (hexcolorcode.Length >= 6)
				{
					//Get Color Code Except Transparency
					color = ColorTranslator.FromOle(Convert.ToInt32(hexcolorcode, 16));

					int alpha = 255;

					if (!diableTransparentColor && hexcolorcode.Length >= 8)
					{
						//Get Transparency Info
						alpha = Int32.Parse(hexcolorcode.Substring(hexcolorcode.Length - 8, 2), System.Globalization.NumberStyles.HexNumber);
					}

					color = Color.FromArgb(alpha, color);
				}
			}
			catch (Exception)
			{
			}

			return color;
		}

		public static void SetHeaderRowHeight(C1FlexGrid grid, decimal multipier, bool wordWrap)
		{
			if (grid.Rows.Count > 0 && grid.Rows.Fixed > 0)
			{
				// The height is the default row size times the multiplier, truncated; with
				// DefaultSize 18 and a multiplier of 1.5 the header becomes 27 pixels. Nothing
				// changes when the grid has no rows or no fixed row.
				grid.Rows[0].Height = (int)((decimal)grid.Rows.DefaultSize * multipier);
				grid.Styles.Fixed.WordWrap = wordWrap;
			}
		}

		/// <summary>
		/// Convert C# Color to Hex Color Code
		/// </summary>
		/// <param name="color"></param>
		/// <returns></returns>
		static private string ColorTo32BitHexCode(Color color)
		{
			// Alpha is forced to 255 and ToOle yields blue-green-red order, so red becomes
			// "000000FF", the same order ColorFromHex reads.
			var hexColor = string.Format("{0:X8}", ColorTranslator.ToOle(Color.FromArgb(255, color)));
			return hexColor;
		}
		#endregion

		/// <summary>
		/// Adjust POS Config Color to Grid Styles
		/// </summary>
		/// <param name="isPOS"></param>
		public void InitSubTotalStyle(bool isPOS)
		{
			try
			{
                // The config colours are applied only when isPOS is false. Transparency is
                // ignored, and an exception stops at the failing style, leaving the styles before
                // it already changed.
                if (!isPOS)
                {
                    CellStyle style = null;
                    style = Styles.Frozen;
                    style.BackColor = ColorFromHex(clsConfig.codevals("CO102", 1), true);
                    style.ForeColor = ColorFromHex(clsConfig.codevals("CO103", 1), true);

                    style = Styles[CellStyleEnum.GrandTotal];
                    style.BackColor = ColorFromHex(clsConfig.codevals("CO104", 1), true);
                    style.ForeColor = ColorFromHex(clsConfig.codevals("CO105", 1), true);
                    style.Font = new Font(Font, FontStyle.Bold);

                    style = Styles[CellStyleEnum.Subtotal0];
                    style.BackColor = ColorFromHex(clsConfig.codevals("CO106", 1), true);
                    style.ForeColor = ColorFromHex(clsConfig.codevals("CO107", 1), true);
                    style.Font = new Font(Font, FontStyle.Bold);

                    style = Styles[CellStyleEnum.Subtotal1];
                    style.BackColor = ColorFromHex(clsConfig.codevals("CO108", 1), true);
                    style.ForeColor = ColorFromHex(clsConfig.codevals("CO109", 1), true);

                    style = Styles[CellStyleEnum.Subtotal2];
                    style.BackColor = ColorFromHex(clsConfig.codevals("CO110", 1), true);
                    style.ForeColor = ColorFromHex(clsConfig.codevals("CO111", 1), true);
                }
			}
			catch (Exception)
			{
			}
		}


		/// <summary>
		/// HideStyle marks hidden rows, HideStyleFocus marks a hidden row while it is selected,
		/// HideStyleFocusCell marks its selected cells, and _focus is the grid's own Focus style
		/// changed in place.
		/// </summary>
		private CellStyle _hideStyle;
		private CellStyle _hideStyleFocus;
		private CellStyle _hideStyleFocusCell;
		private CellStyle _focus;

		private void initCustomStyles()
		{
			_hideStyle = this.Styles.Add("HideStyle");
			_hideStyle.Font = new Font(Font, FontStyle.Strikeout);
			_hideStyle.ForeColor = Color.DarkGoldenrod;
			_hideStyle.BackColor = this.Styles.Normal.BackColor;

			_focus = Styles.Focus;
			_focus.BackColor = Color.Moccasin;

			// Both focus variants are created from _hideStyle, so they keep its strike-through
			// font and goldenrod text and change only the back colour.
			_hideStyleFocus = Styles.Add("HideStyleFocus", _hideStyle);
			_hideStyleFocus.BackColor = Color.FromArgb(255, 234, 236, 245);

			_hideStyleFocusCell = Styles.Add("HideStyleFocusCell", _hideStyle);
			_hideStyleFocusCell.BackColor = Color.Moccasin;
		}

		private void POSGrid_AfterDataRefresh(object sender, ListChangedEventArgs e)
		{
			// Styles are checked by instance. If a refresh such as rebinding DataSource has
			// dropped a style, it is added back under its name, so OnAfterRowColChange can keep
			// finding it.
			if (Styles.IndexOf(_hideStyle) < 0)
				Styles.Add(_hideStyle.Name, _hideStyle);

			if (Styles.IndexOf(_hideStyleFocus) < 0)
				Styles.Add(_hideStyleFocus.Name, _hideStyleFocus);
		}

		private void SetGrid_Format()
		{
			for (int noc = 0; noc < this.Cols.Count; noc++)
			{
				// The column's current Format, upper-cased, is used as a key, so a column with
				// Format "qty" is matched as QTY.
				string cn = this.Cols[noc].Format.ToString().ToUpper();

				switch (cn)
				{
					case "POINT":
						break;
					case "PRICE":
						break;
					case "QTY":
						// For example, if FM100 reads "#,##0.00", the column's format becomes
						// "N2". A config value not listed here leaves the key text as the format,
						// and POINT and PRICE columns are never changed.
						switch (clsConfig.codevals("FM100", 1))
						{
							case "#,##0.00":
								Cols[noc].Format = "N2";
								break;
							case "#,###":
								Cols[noc].Format = "N0";
								break;
							case "#,##0":
								Cols[noc].Format = "N0";
								break;
						}
						break;
					case "AMT":
						switch (clsConfig.codevals("FM102", 1))
						{
							case "#,##0":
								Cols[noc].Format = "N0";
								break;
							case "#,##0.00":
								Cols[noc].Format = "N2";
								break;
						}
						break;
				}
			}
		}

		public string SetGrid_ColFormat(GridFormatID fID)
		{
			string strFlexFormat = null;

			// The enum value forms the config code; for example Weight reads column 1 of "FM107".
			strFlexFormat = clsConfig.codevals("FM" + ((int)fID).ToString(),1);
            
			return strFlexFormat;

		}

		public void Grid_RowColor(int sCol, int endRow,int startCol)
		{
			Cursor.Current = Cursors.WaitCursor;

			Redraw = false;
			

			// Rows 1 to endRow inclusive are checked. A row whose sCol cell is non-blank after
			// trimming gets its own WhiteSmoke style from startCol to the last column.
			for (int R = 1; R <= endRow; R++)
			{
				if (this[R, sCol].ToString().Trim() != string.Empty)
				{

					this.GetCellRange(R, startCol, R, this.Cols.Count - 1).StyleNew.BackColor = Color.WhiteSmoke;

				}
			}

			Redraw = true;
			Cursor.Current = Cursors.Default;
		}


		public void Grid_ColColor(int startCol, int endCol, int startRow, int endRow)
		{
			Cursor.Current = Cursors.WaitCursor;

			Redraw = false;

			// All four bounds are inclusive, and StyleNew gives the rectangle a new style of its
			// own.
			this.GetCellRange(startRow, startCol, endRow, endCol).StyleNew.BackColor = Color.WhiteSmoke;

			Redraw = true;

			Cursor.Current = Cursors.Default;

		}

		private void POSGrid_SelChange(object sender, EventArgs e)
		{

		}

		private void chooseColumnMenuItem_Click(object sender, EventArgs e)
		{
			// On first use the list is built from the grid. On later uses it is first updated from
			// the grid's current columns, so the dialog opens showing the live layout.
			if (GridColumnSettings == null)
			{
				GridColumnSettings = GridHelper.FlexGridHelper.CreateGridSettingList(this);
			}
			else
			{
				FlexGridHelper.UpdateColumnSetting(this, GridColumnSettings);
			}

			using (var frmColumn = new FrmColumnChooser())
			{
				frmColumn.GridColumnSetting = GridColumnSettings;

				// Only OK stores the edited list and reapplies it to the grid; Cancel keeps the
				// list as updated above.
				if (frmColumn.ShowDialog() == DialogResult.OK)
				{
					GridColumnSettings = frmColumn.GridColumnSetting;

					FlexGridHelper.ReloadColumnSetting(this, GridColumnSettings);
				}
			}
		}

		private void resetColumnSetting_Click(object sender, EventArgs e)
		{
			// Only the saved list is discarded; the columns are not changed here, and the next
			// Choose Columns rebuilds the list from the grid as it then stands.
			GridColumnSettings = null;
		}
	}
}
