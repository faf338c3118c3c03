namespace ZENMETOR.Util
{
    partial class F_HELP_BILL
    {
        /// <summary>
        /// 필수 디자이너 변수입니다.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 사용중인 모든 리소스를 정리합니다.
        /// </summary>
        /// <param name="disposing">관리되는 리소스를 삭제해야 하면 true이고, 그렇지 않으면 false입니다.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form 디자이너에서 생성한 코드

        /// <summary>
        /// 디자이너 지원에 필요한 메서드입니다. 
        /// 이 메서드의 내용을 코드 편집기로 수정하지 마십시오.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(F_HELP_BILL));
            this.Grid1 = new ZENMETOR.Util.POSGrid();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.dpkEdate = new ZENMETOR.Util.POSDTPicker();
            this.dpkSdate = new ZENMETOR.Util.POSDTPicker();
            this.chkDate = new ZENMETOR.Util.POSCheckBox();
            this.TxtSearch = new ZENMETOR.Util.POSTextBox();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.btnOpen = new ZENMETOR.Util.POSButton();
            this.Lbl_Search = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.Grid1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // Grid1
            // 
            this.Grid1.AllowDragging = C1.Win.C1FlexGrid.AllowDraggingEnum.Both;
            this.Grid1.AllowResizing = C1.Win.C1FlexGrid.AllowResizingEnum.Both;
            this.Grid1.BackColor = System.Drawing.Color.White;
            this.Grid1.BorderStyle = C1.Win.C1FlexGrid.Util.BaseControls.BorderStyleEnum.XpThemes;
            this.Grid1.BRightSearch = false;
            this.Grid1.busepos = false;
            this.Grid1.ColumnInfo = "5,0,0,0,0,100,Columns:0{Width:30;AllowEditing:False;}\t1{AllowEditing:False;}\t2{Al" +
                "lowEditing:False;}\t3{AllowEditing:False;}\t4{AllowEditing:False;}\t";
            this.Grid1.Dock = System.Windows.Forms.DockStyle.Fill;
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
            this.Grid1.Size = new System.Drawing.Size(644, 745);
            this.Grid1.StyleInfo = resources.GetString("Grid1.StyleInfo");
            this.Grid1.TabIndex = 3;
            this.Grid1.TagEx = null;
            this.Grid1.UseAutoSizeCol = false;
            this.Grid1.VisualStyle = C1.Win.C1FlexGrid.VisualStyle.Office2007Silver;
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
            this.splitContainer1.Panel1.Controls.Add(this.dpkEdate);
            this.splitContainer1.Panel1.Controls.Add(this.dpkSdate);
            this.splitContainer1.Panel1.Controls.Add(this.chkDate);
            this.splitContainer1.Panel1.Controls.Add(this.TxtSearch);
            this.splitContainer1.Panel1.Controls.Add(this.tableLayoutPanel1);
            this.splitContainer1.Panel1.Controls.Add(this.Lbl_Search);
            this.splitContainer1.Panel1.Padding = new System.Windows.Forms.Padding(3, 3, 3, 0);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.Grid1);
            this.splitContainer1.Panel2.Padding = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.splitContainer1.Size = new System.Drawing.Size(650, 782);
            this.splitContainer1.SplitterDistance = 30;
            this.splitContainer1.TabIndex = 3;
            // 
            // dpkEdate
            // 
            this.dpkEdate.CalendarFont = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.dpkEdate.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.dpkEdate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dpkEdate.Location = new System.Drawing.Point(219, 4);
            this.dpkEdate.Name = "dpkEdate";
            this.dpkEdate.Size = new System.Drawing.Size(96, 23);
            this.dpkEdate.TabIndex = 54;
            this.dpkEdate.Value = new System.DateTime(2009, 1, 6, 8, 41, 37, 968);
            // 
            // dpkSdate
            // 
            this.dpkSdate.CalendarFont = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.dpkSdate.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.dpkSdate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dpkSdate.Location = new System.Drawing.Point(117, 4);
            this.dpkSdate.Name = "dpkSdate";
            this.dpkSdate.Size = new System.Drawing.Size(96, 23);
            this.dpkSdate.TabIndex = 53;
            this.dpkSdate.Value = new System.DateTime(2009, 1, 6, 8, 41, 37, 968);
            // 
            // chkDate
            // 
            this.chkDate.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkDate.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkDate.Location = new System.Drawing.Point(3, 6);
            this.chkDate.Name = "chkDate";
            this.chkDate.Size = new System.Drawing.Size(108, 19);
            this.chkDate.TabIndex = 52;
            this.chkDate.Tag = "5030";
            this.chkDate.Text = "조회기간";
            this.chkDate.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkDate.UseVisualStyleBackColor = true;
            // 
            // TxtSearch
            // 
            this.TxtSearch.BASDCODE = "";
            this.TxtSearch.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TxtSearch.Location = new System.Drawing.Point(412, 5);
            this.TxtSearch.Name = "TxtSearch";
            this.TxtSearch.NoEnter = false;
            this.TxtSearch.Size = new System.Drawing.Size(153, 21);
            this.TxtSearch.TabIndex = 0;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.btnOpen, 0, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Right;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(572, 3);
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
            this.btnOpen.Text = "새로 고침";
            this.btnOpen.usepos = false;
            this.btnOpen.UseVisualStyleBackColor = true;
            // 
            // Lbl_Search
            // 
            this.Lbl_Search.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Lbl_Search.Location = new System.Drawing.Point(314, 8);
            this.Lbl_Search.Name = "Lbl_Search";
            this.Lbl_Search.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.Lbl_Search.Size = new System.Drawing.Size(92, 15);
            this.Lbl_Search.TabIndex = 0;
            this.Lbl_Search.Tag = "5005";
            this.Lbl_Search.Text = "거래처";
            this.Lbl_Search.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // F_HELP_BILL
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(650, 782);
            this.Controls.Add(this.splitContainer1);
            this.MinimizeBox = false;
            this.Name = "F_HELP_BILL";
            this.Text = "F_HELP_BILL";
            this.Load += new System.EventHandler(this.F_HELP_BILL_Load);
            ((System.ComponentModel.ISupportInitialize)(this.Grid1)).EndInit();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.PerformLayout();
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private POSGrid Grid1;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private POSTextBox TxtSearch;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private POSButton btnOpen;
        private System.Windows.Forms.Label Lbl_Search;
        private POSCheckBox chkDate;
        private POSDTPicker dpkEdate;
        private POSDTPicker dpkSdate;





    }
}
