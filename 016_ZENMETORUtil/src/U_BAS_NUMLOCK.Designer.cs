using System;

namespace UChargePaymentAddIn.Controls
{
    public class U_BAS_NUMLOCK : System.Windows.Forms.UserControl
    {
        /// <summary> 
        /// 필수 디자이너 변수입니다.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private POSc1Button btnFinish;
        private POSc1Button btn0;
        private POSc1Button btn05;
        private POSc1Button btn04;
        private POSc1Button btnClear;
        private POSc1Button btn06;
        private POSc1Button btnClose;
        private POSc1Button btn03;
        private POSc1Button btnEtc;
        private POSc1Button btn07;
        private POSc1Button btn09;
        private POSc1Button btn02;
        private POSc1Button btn01;
        private POSc1Button btn08;
        private POSc1Button btnCancel;
        private POSc1Button btnOK;
        private DevExpress.XtraEditors.StyleController styleController;

        /// <summary> 
        /// 사용 중인 모든 리소스를 정리합니다.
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

        #region 구성 요소 디자이너에서 생성한 코드

        /// <summary> 
        /// 디자이너 지원에 필요한 메서드입니다. 
        /// 이 메서드의 내용을 코드 편집기로 수정하지 마십시오.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnOK = new UChargePaymentAddIn.Controls.POSc1Button();
            this.btnCancel = new UChargePaymentAddIn.Controls.POSc1Button();
            this.btnFinish = new UChargePaymentAddIn.Controls.POSc1Button();
            this.btn0 = new UChargePaymentAddIn.Controls.POSc1Button();
            this.btn05 = new UChargePaymentAddIn.Controls.POSc1Button();
            this.btn04 = new UChargePaymentAddIn.Controls.POSc1Button();
            this.btnClear = new UChargePaymentAddIn.Controls.POSc1Button();
            this.btn06 = new UChargePaymentAddIn.Controls.POSc1Button();
            this.btnClose = new UChargePaymentAddIn.Controls.POSc1Button();
            this.btn03 = new UChargePaymentAddIn.Controls.POSc1Button();
            this.btnEtc = new UChargePaymentAddIn.Controls.POSc1Button();
            this.btn07 = new UChargePaymentAddIn.Controls.POSc1Button();
            this.btn09 = new UChargePaymentAddIn.Controls.POSc1Button();
            this.btn02 = new UChargePaymentAddIn.Controls.POSc1Button();
            this.btn01 = new UChargePaymentAddIn.Controls.POSc1Button();
            this.btn08 = new UChargePaymentAddIn.Controls.POSc1Button();
            this.SuspendLayout();
            // 
            // btnOK
            // 
            this.btnOK.Appearance.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnOK.Appearance.Options.UseFont = true;
            this.btnOK.CImage = null;
            this.btnOK.IMGLOCK = true;
            this.btnOK.Location = new System.Drawing.Point(291, 195);
            this.btnOK.LookAndFeel.UseDefaultLookAndFeel = false;
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(90, 186);
            this.btnOK.TabIndex = 40;
            this.btnOK.Tag = "5110";
            this.btnOK.TagEx = null;
            this.btnOK.Text = "OK";
            // 
            // btnCancel
            // 
            this.btnCancel.Appearance.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCancel.Appearance.Options.UseFont = true;
            this.btnCancel.CImage = null;
            this.btnCancel.IMGLOCK = true;
            this.btnCancel.Location = new System.Drawing.Point(3, 387);
            this.btnCancel.LookAndFeel.UseDefaultLookAndFeel = false;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(282, 90);
            this.btnCancel.TabIndex = 39;
            this.btnCancel.TagEx = null;
            this.btnCancel.Text = "Cancel";
            // 
            // btnFinish
            // 
            this.btnFinish.Appearance.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnFinish.Appearance.Options.UseFont = true;
            this.btnFinish.CImage = null;
            this.btnFinish.IMGLOCK = true;
            this.btnFinish.Location = new System.Drawing.Point(3, 483);
            this.btnFinish.LookAndFeel.UseDefaultLookAndFeel = false;
            this.btnFinish.Name = "btnFinish";
            this.btnFinish.Size = new System.Drawing.Size(282, 90);
            this.btnFinish.TabIndex = 38;
            this.btnFinish.TagEx = null;
            this.btnFinish.Text = "Finish";
            // 
            // btn0
            // 
            this.btn0.Appearance.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btn0.Appearance.Options.UseFont = true;
            this.btn0.CImage = null;
            this.btn0.IMGLOCK = true;
            this.btn0.Location = new System.Drawing.Point(3, 291);
            this.btn0.LookAndFeel.UseDefaultLookAndFeel = false;
            this.btn0.Name = "btn0";
            this.btn0.Size = new System.Drawing.Size(90, 90);
            this.btn0.TabIndex = 25;
            this.btn0.TagEx = null;
            this.btn0.Text = "0";
            // 
            // btn05
            // 
            this.btn05.Appearance.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btn05.Appearance.Options.UseFont = true;
            this.btn05.CImage = null;
            this.btn05.IMGLOCK = true;
            this.btn05.Location = new System.Drawing.Point(99, 99);
            this.btn05.LookAndFeel.UseDefaultLookAndFeel = false;
            this.btn05.Name = "btn05";
            this.btn05.Size = new System.Drawing.Size(90, 90);
            this.btn05.TabIndex = 32;
            this.btn05.TagEx = null;
            this.btn05.Text = "5";
            // 
            // btn04
            // 
            this.btn04.Appearance.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btn04.Appearance.Options.UseFont = true;
            this.btn04.CImage = null;
            this.btn04.IMGLOCK = true;
            this.btn04.Location = new System.Drawing.Point(3, 99);
            this.btn04.LookAndFeel.UseDefaultLookAndFeel = false;
            this.btn04.Name = "btn04";
            this.btn04.Size = new System.Drawing.Size(90, 90);
            this.btn04.TabIndex = 31;
            this.btn04.TagEx = null;
            this.btn04.Text = "4";
            // 
            // btnClear
            // 
            this.btnClear.Appearance.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnClear.Appearance.Options.UseFont = true;
            this.btnClear.CImage = null;
            this.btnClear.IMGLOCK = true;
            this.btnClear.Location = new System.Drawing.Point(99, 291);
            this.btnClear.LookAndFeel.UseDefaultLookAndFeel = false;
            this.btnClear.Name = "btnClear";
            this.btnClear.Size = new System.Drawing.Size(90, 90);
            this.btnClear.TabIndex = 26;
            this.btnClear.TagEx = null;
            this.btnClear.Text = "Clear";
            // 
            // btn06
            // 
            this.btn06.Appearance.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btn06.Appearance.Options.UseFont = true;
            this.btn06.CImage = null;
            this.btn06.IMGLOCK = true;
            this.btn06.Location = new System.Drawing.Point(195, 99);
            this.btn06.LookAndFeel.UseDefaultLookAndFeel = false;
            this.btn06.Name = "btn06";
            this.btn06.Size = new System.Drawing.Size(90, 90);
            this.btn06.TabIndex = 33;
            this.btn06.TagEx = null;
            this.btn06.Text = "6";
            // 
            // btnClose
            // 
            this.btnClose.Appearance.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnClose.Appearance.Options.UseFont = true;
            this.btnClose.CImage = null;
            this.btnClose.IMGLOCK = true;
            this.btnClose.Location = new System.Drawing.Point(291, 3);
            this.btnClose.LookAndFeel.UseDefaultLookAndFeel = false;
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(90, 186);
            this.btnClose.TabIndex = 37;
            this.btnClose.Tag = "1154";
            this.btnClose.TagEx = null;
            this.btnClose.Text = "Close";
            // 
            // btn03
            // 
            this.btn03.Appearance.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btn03.Appearance.Options.UseFont = true;
            this.btn03.CImage = null;
            this.btn03.IMGLOCK = true;
            this.btn03.Location = new System.Drawing.Point(195, 195);
            this.btn03.LookAndFeel.UseDefaultLookAndFeel = false;
            this.btn03.Name = "btn03";
            this.btn03.Size = new System.Drawing.Size(90, 90);
            this.btn03.TabIndex = 30;
            this.btn03.TagEx = null;
            this.btn03.Text = "3";
            // 
            // btnEtc
            // 
            this.btnEtc.Appearance.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnEtc.Appearance.Options.UseFont = true;
            this.btnEtc.CImage = null;
            this.btnEtc.IMGLOCK = true;
            this.btnEtc.Location = new System.Drawing.Point(195, 291);
            this.btnEtc.LookAndFeel.UseDefaultLookAndFeel = false;
            this.btnEtc.Name = "btnEtc";
            this.btnEtc.Size = new System.Drawing.Size(90, 90);
            this.btnEtc.TabIndex = 27;
            this.btnEtc.TagEx = null;
            this.btnEtc.Text = "00";
            // 
            // btn07
            // 
            this.btn07.Appearance.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btn07.Appearance.Options.UseFont = true;
            this.btn07.CImage = null;
            this.btn07.IMGLOCK = true;
            this.btn07.Location = new System.Drawing.Point(3, 3);
            this.btn07.LookAndFeel.UseDefaultLookAndFeel = false;
            this.btn07.Name = "btn07";
            this.btn07.Size = new System.Drawing.Size(90, 90);
            this.btn07.TabIndex = 34;
            this.btn07.TagEx = null;
            this.btn07.Text = "7";
            // 
            // btn09
            // 
            this.btn09.Appearance.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btn09.Appearance.Options.UseFont = true;
            this.btn09.CImage = null;
            this.btn09.IMGLOCK = true;
            this.btn09.Location = new System.Drawing.Point(195, 3);
            this.btn09.LookAndFeel.UseDefaultLookAndFeel = false;
            this.btn09.Name = "btn09";
            this.btn09.Size = new System.Drawing.Size(90, 90);
            this.btn09.TabIndex = 36;
            this.btn09.TagEx = null;
            this.btn09.Text = "9";
            // 
            // btn02
            // 
            this.btn02.Appearance.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btn02.Appearance.Options.UseFont = true;
            this.btn02.CImage = null;
            this.btn02.IMGLOCK = true;
            this.btn02.Location = new System.Drawing.Point(99, 195);
            this.btn02.LookAndFeel.UseDefaultLookAndFeel = false;
            this.btn02.Name = "btn02";
            this.btn02.Size = new System.Drawing.Size(90, 90);
            this.btn02.TabIndex = 29;
            this.btn02.TagEx = null;
            this.btn02.Text = "2";
            // 
            // btn01
            // 
            this.btn01.Appearance.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btn01.Appearance.Options.UseFont = true;
            this.btn01.CImage = null;
            this.btn01.IMGLOCK = true;
            this.btn01.Location = new System.Drawing.Point(3, 195);
            this.btn01.LookAndFeel.UseDefaultLookAndFeel = false;
            this.btn01.Name = "btn01";
            this.btn01.Size = new System.Drawing.Size(90, 90);
            this.btn01.TabIndex = 28;
            this.btn01.TagEx = null;
            this.btn01.Text = "1";
            // 
            // btn08
            // 
            this.btn08.Appearance.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btn08.Appearance.Options.UseFont = true;
            this.btn08.CImage = null;
            this.btn08.IMGLOCK = true;
            this.btn08.Location = new System.Drawing.Point(99, 3);
            this.btn08.LookAndFeel.UseDefaultLookAndFeel = false;
            this.btn08.Name = "btn08";
            this.btn08.Size = new System.Drawing.Size(90, 90);
            this.btn08.TabIndex = 35;
            this.btn08.TagEx = null;
            this.btn08.Text = "8";
            // 
            // U_BAS_NUMLOCK
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.White;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnFinish);
            this.Controls.Add(this.btn0);
            this.Controls.Add(this.btn05);
            this.Controls.Add(this.btn04);
            this.Controls.Add(this.btnClear);
            this.Controls.Add(this.btn06);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btn03);
            this.Controls.Add(this.btnEtc);
            this.Controls.Add(this.btn07);
            this.Controls.Add(this.btn09);
            this.Controls.Add(this.btn02);
            this.Controls.Add(this.btn01);
            this.Controls.Add(this.btn08);
            this.Name = "U_BAS_NUMLOCK";
            this.Size = new System.Drawing.Size(383, 575);
            this.ResumeLayout(false);
        }

        #endregion

        public U_BAS_NUMLOCK()
        {
            InitializeComponent();
        }

        public DevExpress.XtraEditors.StyleController StyleController
        {
            get { return styleController; }
            set 
            {
                styleController = value;
                foreach (Object btn in Controls)
                {
                    if (btn is DevExpress.XtraEditors.BaseControl)
                        (btn as DevExpress.XtraEditors.BaseControl).StyleController = styleController;
                }
            }
        }
        public string TextEtc
        {
            get { return btnEtc.Text; }
            set { btnEtc.Text = value; }
        }
        public string TextClose
        {
            get { return btnClose.Text; }
            set { btnClose.Text = value; }
        }
        public string TextCancel
        {
            get { return btnCancel.Text; }
            set { btnCancel.Text = value; }
        }
        public string TextFinish
        {
            get { return btnFinish.Text; }
            set { btnFinish.Text = value; }
        }
        public string TextOk
        {
            get { return btnOK.Text; }
            set { btnOK.Text = value; }
        }
        public System.Windows.Forms.BorderStyle FBS
        {
            get { return BorderStyle; }
            set { BorderStyle = value; }
        }

        public void FN_Enabled(bool Ena)
        {
            btn0.Enabled = btn01.Enabled = btn02.Enabled = btn03.Enabled = btn04.Enabled =
            btn05.Enabled = btn06.Enabled = btn07.Enabled = btn08.Enabled = btn09.Enabled =
            btnClear.Enabled = btnEtc.Enabled = btnFinish.Enabled = btnOK.Enabled = Ena;
        }

        public event EventHandler ClickEvent
        {
            add
            {
                foreach (System.Windows.Forms.Control item in Controls)
                {
                    if (item.GetType().Name == "POSc1Button")
                    {
                        item.Click += value;
                    }
                }
            }
            remove
            {
                foreach (System.Windows.Forms.Control item in Controls)
                {
                    if (item.GetType().Name == "POSc1Button")
                    {
                        item.Click -= value;
                    }
                }
            }
        }
    }
}
