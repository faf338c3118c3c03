/*
 * Shows a borderless dialog that runs a card batch settlement through the processor logic handed
 * in by the caller. The constructor stores that logic and the settle request. Pressing the settle
 * button passes the request to DoSettlement and keeps the result in Reponse. The form sets
 * DialogResult to OK on a Success status and to Cancel from Close, so a caller showing it modally
 * can read Reponse once it returns.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Threading;
using System.Windows.Forms;
using System.Diagnostics;
using UChargePaymentAddIn.Properties;
using UChargePaymentAddIn.AddInImp;
using UChargePaymentAddIn.Controls;
using Jalvania.AddIn.Tender;

namespace UChargePaymentAddIn
{
    public class FrmSettle : Form
    {
        private IContainer components;
        private Label lblMessage;
        private Label label12;
        private Panel panel1;
        private Label label2;
        private Label label1;
        private Label label10;
        private PictureBox pictureBox2;
        private Panel pBottom;
        private PictureBox pictureBox8;
        private PictureBox pictureBox6;
        private PictureBox pictureBox3;
        private Panel pTitle;
        private Label lbl_FCaption;
        private PictureBox pictureBox5;
        private PictureBox pictureBox4;
        private Panel panel3;
        private Panel panel4;
        private Panel panel5;
        private Label lbl_memoicon;
        private Label lbl_Calicon;
        private DevExpress.XtraEditors.CheckButton chkForce;
        private POSc1Button btnSettle;
        private System.Windows.Forms.Timer timer1;
        private DevExpress.XtraEditors.StyleController styleController1;
        private Label lblOrgBal;
        private Label label3;
        private POSc1Button btnClose;

        /// <summary>
        /// Supplied by the caller and used only by the settle button to run the settlement.
        /// </summary>
        private IProcessorLogic ProcessorLogic;
        public Jalvania.AddIn.Tender.CreditCard.ISettleRequest Request { get; private set; }
        /// <summary>
        /// Null until the settle button is pressed. It keeps the latest result, even a failed one,
        /// after the dialog closes.
        /// </summary>
        public Jalvania.AddIn.Tender.CreditCard.ISettleResponse Reponse { get; private set; }

        public FrmSettle(Jalvania.AddIn.Tender.CreditCard.ISettleRequest request, IProcessorLogic pl)
        {
            ProcessorLogic = pl;
            InitializeComponent();

            Request = request;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new Container();
            this.label12 = new Label();
            this.styleController1 = new DevExpress.XtraEditors.StyleController(this.components);
            this.panel1 = new Panel();
            this.panel3 = new Panel();
            this.lblOrgBal = new Label();
            this.label2 = new Label();
            this.chkForce = new DevExpress.XtraEditors.CheckButton();
            this.panel4 = new Panel();
            this.label3 = new Label();
            this.label1 = new Label();
            this.label10 = new Label();
            this.panel5 = new Panel();
            this.lbl_memoicon = new Label();
            this.lblMessage = new Label();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.pictureBox3 = new PictureBox();
            this.pictureBox2 = new PictureBox();
            this.pBottom = new Panel();
            this.pictureBox8 = new PictureBox();
            this.pictureBox6 = new PictureBox();
            this.pTitle = new Panel();
            this.lbl_Calicon = new Label();
            this.lbl_FCaption = new Label();
            this.pictureBox5 = new PictureBox();
            this.pictureBox4 = new PictureBox();
            this.btnClose = new POSc1Button();
            this.btnSettle = new POSc1Button();
            ((ISupportInitialize)(this.styleController1)).BeginInit();
            this.panel1.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panel4.SuspendLayout();
            this.panel5.SuspendLayout();
            ((ISupportInitialize)(this.pictureBox3)).BeginInit();
            ((ISupportInitialize)(this.pictureBox2)).BeginInit();
            this.pBottom.SuspendLayout();
            ((ISupportInitialize)(this.pictureBox8)).BeginInit();
            ((ISupportInitialize)(this.pictureBox6)).BeginInit();
            this.pTitle.SuspendLayout();
            ((ISupportInitialize)(this.pictureBox5)).BeginInit();
            ((ISupportInitialize)(this.pictureBox4)).BeginInit();
            this.SuspendLayout();
            //
            // label12
            //
            this.label12.Font = new Font("Arial", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.label12.Location = new Point(10, 508);
            this.label12.Name = "label12";
            this.label12.Size = new Size(92, 22);
            this.label12.TabIndex = 13;
            this.label12.Text = "Message";
            this.label12.Visible = false;
            //
            // styleController1
            //
            this.styleController1.LookAndFeel.SkinName = "Money Twins";
            this.styleController1.LookAndFeel.UseDefaultLookAndFeel = false;
            //
            // panel1
            //
            this.panel1.Controls.Add(this.btnClose);
            this.panel1.Controls.Add(this.panel3);
            this.panel1.Controls.Add(this.chkForce);
            this.panel1.Controls.Add(this.btnSettle);
            this.panel1.Location = new Point(0, 50);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(754, 440);
            this.panel1.TabIndex = 11;
            //
            // panel3
            //
            this.panel3.BorderStyle = BorderStyle.FixedSingle;
            this.panel3.Controls.Add(this.lblOrgBal);
            this.panel3.Controls.Add(this.label2);
            this.panel3.Location = new Point(10, 12);
            this.panel3.Name = "panel3";
            this.panel3.Size = new Size(349, 86);
            this.panel3.TabIndex = 64;
            //
            // lblOrgBal
            //
            this.lblOrgBal.BorderStyle = BorderStyle.Fixed3D;
            this.lblOrgBal.Dock = DockStyle.Bottom;
            this.lblOrgBal.Font = new Font("Arial", 24F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lblOrgBal.Location = new Point(0, 32);
            this.lblOrgBal.Name = "lblOrgBal";
            this.lblOrgBal.Size = new Size(347, 52);
            this.lblOrgBal.TabIndex = 51;
            this.lblOrgBal.TextAlign = ContentAlignment.MiddleRight;
            //
            // label2
            //
            this.label2.BackColor = Color.Transparent;
            this.label2.Dock = DockStyle.Top;
            this.label2.Font = new Font("Arial", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.label2.ForeColor = Color.Navy;
            this.label2.Location = new Point(0, 0);
            this.label2.Name = "label2";
            this.label2.Size = new Size(347, 20);
            this.label2.TabIndex = 47;
            this.label2.Tag = "";
            this.label2.Text = "Total Items";
            this.label2.TextAlign = ContentAlignment.MiddleCenter;
            //
            // chkForce
            //
            this.chkForce.Location = new Point(163, 377);
            this.chkForce.Name = "chkForce";
            this.chkForce.Size = new Size(193, 58);
            this.chkForce.StyleController = this.styleController1;
            this.chkForce.TabIndex = 16;
            this.chkForce.Text = "Force";
            //
            // panel4
            //
            this.panel4.BorderStyle = BorderStyle.FixedSingle;
            this.panel4.Controls.Add(this.label3);
            this.panel4.Controls.Add(this.label1);
            this.panel4.Location = new Point(370, 62);
            this.panel4.Name = "panel4";
            this.panel4.Size = new Size(381, 87);
            this.panel4.TabIndex = 65;
            //
            // label3
            //
            this.label3.BorderStyle = BorderStyle.Fixed3D;
            this.label3.Dock = DockStyle.Bottom;
            this.label3.Font = new Font("Arial", 24F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new Point(0, 33);
            this.label3.Name = "label3";
            this.label3.Size = new Size(379, 52);
            this.label3.TabIndex = 52;
            this.label3.TextAlign = ContentAlignment.MiddleRight;
            //
            // label1
            //
            this.label1.BackColor = Color.Transparent;
            this.label1.Dock = DockStyle.Top;
            this.label1.Font = new Font("Arial", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = Color.Navy;
            this.label1.Location = new Point(0, 0);
            this.label1.Name = "label1";
            this.label1.Size = new Size(379, 24);
            this.label1.TabIndex = 45;
            this.label1.Tag = "";
            this.label1.Text = "Total Amount";
            this.label1.TextAlign = ContentAlignment.MiddleCenter;
            //
            // label10
            //
            this.label10.BackColor = Color.FromArgb(0, 0, 192);
            this.label10.Location = new Point(2, 493);
            this.label10.Name = "label10";
            this.label10.Size = new Size(764, 2);
            this.label10.TabIndex = 19;
            this.label10.Visible = false;
            //
            // panel5
            //
            this.panel5.BackColor = Color.FromArgb(210, 225, 249);
            this.panel5.BorderStyle = BorderStyle.FixedSingle;
            this.panel5.Controls.Add(this.lbl_memoicon);
            this.panel5.Controls.Add(this.lblMessage);
            this.panel5.Location = new Point(10, 491);
            this.panel5.Name = "panel5";
            this.panel5.Size = new Size(744, 55);
            this.panel5.TabIndex = 149;
            //
            // lbl_memoicon
            //
            this.lbl_memoicon.Location = new Point(14, 15);
            this.lbl_memoicon.Name = "lbl_memoicon";
            this.lbl_memoicon.Size = new Size(22, 22);
            this.lbl_memoicon.TabIndex = 15;
            //
            // lblMessage
            //
            this.lblMessage.Font = new Font("Arial", 11F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lblMessage.ForeColor = Color.Black;
            this.lblMessage.ImageAlign = ContentAlignment.MiddleLeft;
            this.lblMessage.Location = new Point(42, 9);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new Size(697, 35);
            this.lblMessage.TabIndex = 14;
            this.lblMessage.Tag = "";
            this.lblMessage.TextAlign = ContentAlignment.MiddleLeft;
            //
            // timer1
            //
            this.timer1.Interval = 300;
            //
            // pictureBox3
            //
            this.pictureBox3.BackgroundImage = Resources.popup_center_right;
            this.pictureBox3.Dock = DockStyle.Left;
            this.pictureBox3.Location = new Point(0, 60);
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.Size = new Size(5, 486);
            this.pictureBox3.TabIndex = 147;
            this.pictureBox3.TabStop = false;
            //
            // pictureBox2
            //
            this.pictureBox2.BackgroundImage = Resources.popup_center_left;
            this.pictureBox2.Dock = DockStyle.Right;
            this.pictureBox2.Location = new Point(757, 60);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new Size(5, 486);
            this.pictureBox2.SizeMode = PictureBoxSizeMode.StretchImage;
            this.pictureBox2.TabIndex = 146;
            this.pictureBox2.TabStop = false;
            //
            // pBottom
            //
            this.pBottom.BackgroundImage = Resources.popup_bottom_center;
            this.pBottom.Controls.Add(this.pictureBox8);
            this.pBottom.Controls.Add(this.pictureBox6);
            this.pBottom.Dock = DockStyle.Bottom;
            this.pBottom.Location = new Point(0, 546);
            this.pBottom.Name = "pBottom";
            this.pBottom.Size = new Size(762, 20);
            this.pBottom.TabIndex = 148;
            //
            // pictureBox8
            //
            this.pictureBox8.BackgroundImage = Resources.popup_bottom_right;
            this.pictureBox8.Dock = DockStyle.Right;
            this.pictureBox8.Location = new Point(757, 0);
            this.pictureBox8.Name = "pictureBox8";
            this.pictureBox8.Size = new Size(5, 20);
            this.pictureBox8.TabIndex = 12;
            this.pictureBox8.TabStop = false;
            //
            // pictureBox6
            //
            this.pictureBox6.BackgroundImage = Resources.popup_bottom_left;
            this.pictureBox6.Dock = DockStyle.Left;
            this.pictureBox6.Location = new Point(0, 0);
            this.pictureBox6.Name = "pictureBox6";
            this.pictureBox6.Size = new Size(5, 20);
            this.pictureBox6.TabIndex = 11;
            this.pictureBox6.TabStop = false;
            //
            // pTitle
            //
            this.pTitle.BackgroundImage = Resources.popup_top_center;
            this.pTitle.Controls.Add(this.lbl_Calicon);
            this.pTitle.Controls.Add(this.lbl_FCaption);
            this.pTitle.Controls.Add(this.pictureBox5);
            this.pTitle.Controls.Add(this.pictureBox4);
            this.pTitle.Dock = DockStyle.Top;
            this.pTitle.Location = new Point(0, 0);
            this.pTitle.Name = "pTitle";
            this.pTitle.Size = new Size(762, 60);
            this.pTitle.TabIndex = 145;
            //
            // lbl_Calicon
            //
            this.lbl_Calicon.BackColor = Color.Transparent;
            this.lbl_Calicon.Image = Resources.icon_credit_s;
            this.lbl_Calicon.Location = new Point(12, 4);
            this.lbl_Calicon.Name = "lbl_Calicon";
            this.lbl_Calicon.Size = new Size(50, 44);
            this.lbl_Calicon.TabIndex = 58;
            //
            // lbl_FCaption
            //
            this.lbl_FCaption.AutoSize = true;
            this.lbl_FCaption.BackColor = Color.Transparent;
            this.lbl_FCaption.Font = new Font("Arial", 10F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lbl_FCaption.ForeColor = Color.White;
            this.lbl_FCaption.Location = new Point(66, 19);
            this.lbl_FCaption.Name = "lbl_FCaption";
            this.lbl_FCaption.Size = new Size(49, 16);
            this.lbl_FCaption.TabIndex = 57;
            this.lbl_FCaption.Tag = "1460";
            this.lbl_FCaption.Text = "Settle";
            //
            // pictureBox5
            //
            this.pictureBox5.BackgroundImage = Resources.popup_top_right;
            this.pictureBox5.Dock = DockStyle.Right;
            this.pictureBox5.Location = new Point(757, 0);
            this.pictureBox5.Name = "pictureBox5";
            this.pictureBox5.Size = new Size(5, 60);
            this.pictureBox5.TabIndex = 56;
            this.pictureBox5.TabStop = false;
            //
            // pictureBox4
            //
            this.pictureBox4.BackgroundImage = Resources.popup_top_left;
            this.pictureBox4.Dock = DockStyle.Left;
            this.pictureBox4.Location = new Point(0, 0);
            this.pictureBox4.Name = "pictureBox4";
            this.pictureBox4.Size = new Size(5, 60);
            this.pictureBox4.TabIndex = 55;
            this.pictureBox4.TabStop = false;
            //
            // btnClose
            //
            this.btnClose.Appearance.Font = new Font("Arial", 9F);
            this.btnClose.Appearance.Options.UseFont = true;
            this.btnClose.CImage = null;
            this.btnClose.IMGLOCK = true;
            this.btnClose.Location = new Point(559, 377);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new Size(191, 58);
            this.btnClose.StyleController = this.styleController1;
            this.btnClose.TabIndex = 65;
            this.btnClose.TagEx = null;
            this.btnClose.Text = "Close";
            this.btnClose.Click += new EventHandler(this.btnClose_Click);
            //
            // btnSettle
            //
            this.btnSettle.Appearance.Font = new Font("Arial", 9F);
            this.btnSettle.Appearance.Options.UseFont = true;
            this.btnSettle.CImage = null;
            this.btnSettle.IMGLOCK = true;
            this.btnSettle.Location = new Point(362, 377);
            this.btnSettle.Name = "btnSettle";
            this.btnSettle.Size = new Size(191, 58);
            this.btnSettle.StyleController = this.styleController1;
            this.btnSettle.TabIndex = 63;
            this.btnSettle.TagEx = null;
            this.btnSettle.Text = "Process Batch";
            this.btnSettle.Click += new EventHandler(this.btnSettle_Click);
            //
            // FrmSettle
            //
            this.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = Color.White;
            this.ClientSize = new Size(762, 566);
            this.Controls.Add(this.panel4);
            this.Controls.Add(this.panel5);
            this.Controls.Add(this.pictureBox3);
            this.Controls.Add(this.pictureBox2);
            this.Controls.Add(this.pBottom);
            this.Controls.Add(this.pTitle);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.label12);
            this.Controls.Add(this.panel1);
            this.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = FormBorderStyle.None;
            this.KeyPreview = true;
            this.Name = "FrmSettle";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            ((ISupportInitialize)(this.styleController1)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            this.panel5.ResumeLayout(false);
            ((ISupportInitialize)(this.pictureBox3)).EndInit();
            ((ISupportInitialize)(this.pictureBox2)).EndInit();
            this.pBottom.ResumeLayout(false);
            ((ISupportInitialize)(this.pictureBox8)).EndInit();
            ((ISupportInitialize)(this.pictureBox6)).EndInit();
            this.pTitle.ResumeLayout(false);
            this.pTitle.PerformLayout();
            ((ISupportInitialize)(this.pictureBox5)).EndInit();
            ((ISupportInitialize)(this.pictureBox4)).EndInit();
            this.ResumeLayout(false);
        }

        private void btnSettle_Click(object sender, EventArgs e)
        {
            // Each press sends a new settlement call and overwrites any earlier response.
            Reponse = ProcessorLogic.DoSettlement(Request);
            // Any other status leaves the dialog open, so the operator can press settle again or
            // close.
            if (Reponse.SettleStatus == SettleStatus.Success)
            {
                this.DialogResult = DialogResult.OK;
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            // Setting DialogResult closes a modal form, and Reponse keeps whatever the last settle
            // attempt returned.
            this.DialogResult = DialogResult.Cancel;
        }
    }
}
