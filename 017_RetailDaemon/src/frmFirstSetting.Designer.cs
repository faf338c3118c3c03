using Retail.Component.Base;
using Retail.Object;
using Retail.Util;

namespace Retail.Daemon
{
    partial class frmFirstSetting
    {
        /// <summary>
        /// 필수 디자이너 변수입니다.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private DevExpress.XtraEditors.ProgressBarControl progressbar;
        private System.Windows.Forms.Timer timer1;
        private DevExpress.XtraEditors.MarqueeProgressBarControl marqueeProgressBar;
        private DevExpress.XtraEditors.ProgressBarControl progressTotal;
        private ULabel uLabel1;
        private ULabel lblProgress;
        private UButtonImage btnCancel;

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

        #region Windows Form 디자이너에서 생성한 코드

        /// <summary>
        /// 디자이너 지원에 필요한 메서드입니다. 
        /// 이 메서드의 내용을 코드 편집기로 수정하지 마십시오.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmFirstSetting));
            this.progressbar = new DevExpress.XtraEditors.ProgressBarControl();
            this.timer1 = new System.Windows.Forms.Timer();
            this.marqueeProgressBar = new DevExpress.XtraEditors.MarqueeProgressBarControl();
            this.progressTotal = new DevExpress.XtraEditors.ProgressBarControl();
            this.uLabel1 = new Retail.Component.Base.ULabel();
            this.lblProgress = new Retail.Component.Base.ULabel();
            this.btnCancel = new Retail.Component.Base.UButtonImage();
            ((System.ComponentModel.ISupportInitialize)(this.progressbar.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.marqueeProgressBar.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.progressTotal.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // btnKeyboard
            // 
            this.btnKeyboard.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("btnKeyboard.Appearance.Image")));
            // 
            // progressbar
            // 
            this.progressbar.Location = new System.Drawing.Point(38, 186);
            this.progressbar.Name = "progressbar";
            this.progressbar.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.progressbar.Properties.LookAndFeel.SkinName = "Black";
            this.progressbar.Properties.LookAndFeel.UseDefaultLookAndFeel = false;
            this.progressbar.Properties.ShowTitle = true;
            this.progressbar.Properties.Step = 1;
            this.progressbar.Size = new System.Drawing.Size(423, 20);
            this.progressbar.TabIndex = 56;
            this.progressbar.Visible = false;
            // 
            // timer1
            // 
            this.timer1.Enabled = true;
            this.timer1.Interval = 3000;
            // 
            // marqueeProgressBar
            // 
            this.marqueeProgressBar.EditValue = 0;
            this.marqueeProgressBar.Location = new System.Drawing.Point(38, 186);
            this.marqueeProgressBar.Name = "marqueeProgressBar";
            this.marqueeProgressBar.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.marqueeProgressBar.Properties.LookAndFeel.SkinName = "Black";
            this.marqueeProgressBar.Properties.LookAndFeel.UseDefaultLookAndFeel = false;
            this.marqueeProgressBar.Properties.MarqueeAnimationSpeed = 50;
            this.marqueeProgressBar.Size = new System.Drawing.Size(423, 20);
            this.marqueeProgressBar.TabIndex = 61;
            this.marqueeProgressBar.Visible = false;
            // 
            // progressTotal
            // 
            this.progressTotal.Location = new System.Drawing.Point(38, 139);
            this.progressTotal.Name = "progressTotal";
            this.progressTotal.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.progressTotal.Properties.LookAndFeel.SkinName = "Black";
            this.progressTotal.Properties.LookAndFeel.UseDefaultLookAndFeel = false;
            this.progressTotal.Properties.ShowTitle = true;
            this.progressTotal.Properties.Step = 1;
            this.progressTotal.Size = new System.Drawing.Size(423, 20);
            this.progressTotal.TabIndex = 63;
            // 
            // uLabel1
            // 
            this.uLabel1.Appearance.ForeColor = System.Drawing.Color.White;
            this.uLabel1.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.uLabel1.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.uLabel1.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
            this.uLabel1.CurrentColor = System.Drawing.Color.Empty;
            this.uLabel1.IsInitiate = false;
            this.uLabel1.LanguageCode = "5534";
            this.uLabel1.Location = new System.Drawing.Point(38, 119);
            this.uLabel1.Name = "uLabel1";
            this.uLabel1.NoUseUserDefineChange = false;
            this.uLabel1.POSEditable = Retail.Object.E_POSEditable.Immutability;
            this.uLabel1.Size = new System.Drawing.Size(30, 13);
            this.uLabel1.TabIndex = 64;
            this.uLabel1.TagExtend = null;
            this.uLabel1.TagInfomation1 = null;
            this.uLabel1.TagInfomation2 = null;
            this.uLabel1.Text = "[전체]";
            this.uLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.uLabel1.UserDefineChangeable = false;
            // 
            // lblProgress
            // 
            this.lblProgress.Appearance.ForeColor = System.Drawing.Color.White;
            this.lblProgress.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.lblProgress.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.lblProgress.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
            this.lblProgress.CurrentColor = System.Drawing.Color.Empty;
            this.lblProgress.IsInitiate = false;
            this.lblProgress.LanguageCode = "4931";
            this.lblProgress.Location = new System.Drawing.Point(38, 166);
            this.lblProgress.Name = "lblProgress";
            this.lblProgress.NoUseUserDefineChange = false;
            this.lblProgress.POSEditable = Retail.Object.E_POSEditable.Immutability;
            this.lblProgress.Size = new System.Drawing.Size(110, 13);
            this.lblProgress.TabIndex = 65;
            this.lblProgress.TagExtend = null;
            this.lblProgress.TagInfomation1 = null;
            this.lblProgress.TagInfomation2 = null;
            this.lblProgress.Text = "[데이타베이스 초기화]";
            this.lblProgress.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblProgress.UserDefineChangeable = false;
            // 
            // btnCancel
            // 
            this.btnCancel.AllowFocus = false;
            this.btnCancel.Appearance.Font = new System.Drawing.Font("Malgun Gothic", 9F, System.Drawing.FontStyle.Bold);
            this.btnCancel.Appearance.ForeColor = System.Drawing.Color.Red;
            this.btnCancel.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("btnCancel.Appearance.Image")));
            this.btnCancel.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.btnCancel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.btnCancel.Checked = false;
            this.btnCancel.CurrentColor = System.Drawing.Color.Empty;
            this.btnCancel.ImageDefault = ((System.Drawing.Image)(resources.GetObject("btnCancel.ImageDefault")));
            this.btnCancel.ImageDisable = null;
            this.btnCancel.ImageMouseDown = ((System.Drawing.Image)(resources.GetObject("btnCancel.ImageMouseDown")));
            this.btnCancel.ImageMouseOver = null;
            this.btnCancel.IsAsyncCall = false;
            this.btnCancel.LanguageCode = "1358";
            this.btnCancel.Location = new System.Drawing.Point(368, 208);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.NoUseUserDefineChange = false;
            this.btnCancel.Size = new System.Drawing.Size(99, 44);
            this.btnCancel.TabIndex = 66;
            this.btnCancel.Text = "취소(&C)";
            this.btnCancel.UseCheckButton = false;
            this.btnCancel.UserDefineChangeable = false;
            // 
            // frmFirstSetting
            // 
            this.Appearance.Font = new System.Drawing.Font("Malgun Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Appearance.Options.UseFont = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(496, 254);
            this.Controls.Add(this.lblProgress);
            this.Controls.Add(this.uLabel1);
            this.Controls.Add(this.progressTotal);
            this.Controls.Add(this.marqueeProgressBar);
            this.Controls.Add(this.progressbar);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.FormImage = ((System.Drawing.Image)(resources.GetObject("$this.FormImage")));
            this.FormLocation = Retail.Util.SystemUtil.E_Location.CenterParent;
            this.LanguageCode = "4929";
            this.LookAndFeel.SkinName = "Office 2007 Blue";
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmFirstSetting";
            this.Opacity = 1D;
            this.ShowInTaskbar = false;
            this.Text = "자료수신";
            this.Controls.SetChildIndex(this.btnCancel, 0);
            this.Controls.SetChildIndex(this.btnKeyboard, 0);
            this.Controls.SetChildIndex(this.progressbar, 0);
            this.Controls.SetChildIndex(this.marqueeProgressBar, 0);
            this.Controls.SetChildIndex(this.progressTotal, 0);
            this.Controls.SetChildIndex(this.uLabel1, 0);
            this.Controls.SetChildIndex(this.lblProgress, 0);
            ((System.ComponentModel.ISupportInitialize)(this.progressbar.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.marqueeProgressBar.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.progressTotal.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

    }
}
