/*
 * Takes a credit-card tender for a point-of-sale add-in. It shows the due amount and takes the
 * amount received and the card details from the on-screen keypad, the keyboard or a
 * magnetic-stripe swipe, then sends the request through the supplied IProcessorLogic. Reader
 * output arrives as keystrokes in two ways. The form-level KeyPress handler buffers them from a
 * start sentinel, and text typed into the card-number box is parsed by timer1 300 ms after the
 * last key; both fill the card fields through the ISO 7813 parser m_cp and set m_swipe. The
 * keypad's OK button checks the input for the transaction type, calls PAYMENT and closes the form
 * with DialogResult.OK after an accepted action code. m_payinfo is the shared result record:
 * calcbal, PAYMENT and the swipe handlers keep it current, and the caller reads it through
 * GetResult.
 */
using ZENMETOR.Util;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using System.Collections;
using UChargePaymentAddIn.AddInImp;
using Jalvania.AddIn.Tender;
using Jalvania.AddIn.Tender.CreditCard;
using Jalvania.AddIn.Hardware;
using ObvoTro;
using static ZENMETOR.Util.clsUtil;

namespace UChargePaymentAddIn
{
    public class FrmAuthorize : Form
    {
        /// <summary>
        /// Container that owns the style controller and timer1, so Dispose releases them together.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label lblMessage;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Panel panel2;
        private UChargePaymentAddIn.Controls.U_BAS_NUMLOCK btnNum;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label lblOrgBal;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtRECV;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtExpDate;
        private System.Windows.Forms.TextBox txtStreet;
        private System.Windows.Forms.TextBox txtZIP;
        private System.Windows.Forms.TextBox txtMember;
        private System.Windows.Forms.TextBox txtCardIssuer;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox txtCardNO;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.TextBox txtCVC;
        private System.Windows.Forms.Label label4;
        private UChargePaymentAddIn.Controls.POSc1Button btnStreetHelp;
        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.Panel pBottom;
        private System.Windows.Forms.PictureBox pictureBox8;
        private System.Windows.Forms.PictureBox pictureBox6;
        private System.Windows.Forms.PictureBox pictureBox3;
        private System.Windows.Forms.Panel pTitle;
        private System.Windows.Forms.Label lbl_FCaption;
        private System.Windows.Forms.PictureBox pictureBox5;
        private System.Windows.Forms.PictureBox pictureBox4;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.Label lbl_memoicon;
        private System.Windows.Forms.Label lbl_Calicon;
        private System.Windows.Forms.Label lbl_State;
        private DevExpress.XtraEditors.CheckButton chkForce;
        private UChargePaymentAddIn.Controls.POSc1Button btnPcdueRpt;
        private System.Windows.Forms.Timer timer1;
        private DevExpress.XtraEditors.StyleController styleController1;

        /// <summary>
        /// Set just before a void is sent, so the caller can learn through GetTryVoidFlag that a
        /// void was attempted even when it failed.
        /// </summary>
        private bool bTryVoidFlag;
        /// <summary>
        /// Which card tracks the swipe handlers wait for; it is assigned once, in the constructor,
        /// to use track 1 and track 2.
        /// </summary>
        private TRACKUSE m_tuse;
        /// <summary>
        /// Transaction type copied from the request's payment data. It decides which fields are
        /// enabled, which OK branch runs and which VANINFO transaction type PAYMENT sends.
        /// </summary>
        private CCTransactionType transType;
        /// <summary>
        /// Key of the original sale for a void. When it is set, F_CALC_CARD_Load looks the card
        /// data up in sale_ac; otherwise the m_str* fields supply it.
        /// </summary>
        private string m_strorgfullnum;
        /// <summary>
        /// Reference number of the sale being voided; filled in F_CALC_CARD_Load and copied into
        /// m_payinfo.strappno by calcbal for voids.
        /// </summary>
        private string m_cancelrefno;
        /// <summary>
        /// Result of MSRParser from a timer tick that recognised the card-number text. PAYMENT
        /// passes it to DoAuthorize and prefers its card number over the parsed or typed one.
        /// </summary>
        private IMSRDeviceData currMSRdata;

        /// <summary>
        /// Releases the designer components (style controller and timer) before the base form
        /// disposes its child controls.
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
        /// Builds the layout. The left panel holds the due amount, the received amount and the card
        /// fields, the right panel holds the numeric keypad, and the title bar holds the state
        /// label and the hidden Force and Find Duplicate buttons. Each editable box's Enter handler
        /// records focusidx so the keypad knows its target. KeyPreview lets the form's KeyPress see
        /// reader keystrokes before the focused box does, and the card-number box's KeyPress
        /// restarts the 300 ms timer1.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.label12 = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.btnNum = new UChargePaymentAddIn.Controls.U_BAS_NUMLOCK();
            this.styleController1 = new DevExpress.XtraEditors.StyleController(this.components);
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel4 = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.panel3 = new System.Windows.Forms.Panel();
            this.label2 = new System.Windows.Forms.Label();
            this.btnStreetHelp = new UChargePaymentAddIn.Controls.POSc1Button();
            this.txtCVC = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.txtCardNO = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.txtStreet = new System.Windows.Forms.TextBox();
            this.txtZIP = new System.Windows.Forms.TextBox();
            this.txtMember = new System.Windows.Forms.TextBox();
            this.txtCardIssuer = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.txtExpDate = new System.Windows.Forms.TextBox();
            this.lblOrgBal = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.txtRECV = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.panel5 = new System.Windows.Forms.Panel();
            this.lbl_memoicon = new System.Windows.Forms.Label();
            this.lblMessage = new System.Windows.Forms.Label();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.pictureBox3 = new System.Windows.Forms.PictureBox();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.pBottom = new System.Windows.Forms.Panel();
            this.pictureBox8 = new System.Windows.Forms.PictureBox();
            this.pictureBox6 = new System.Windows.Forms.PictureBox();
            this.pTitle = new System.Windows.Forms.Panel();
            this.chkForce = new DevExpress.XtraEditors.CheckButton();
            this.btnPcdueRpt = new UChargePaymentAddIn.Controls.POSc1Button();
            this.lbl_State = new System.Windows.Forms.Label();
            this.lbl_Calicon = new System.Windows.Forms.Label();
            this.lbl_FCaption = new System.Windows.Forms.Label();
            this.pictureBox5 = new System.Windows.Forms.PictureBox();
            this.pictureBox4 = new System.Windows.Forms.PictureBox();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.styleController1)).BeginInit();
            this.panel1.SuspendLayout();
            this.panel4.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panel5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            this.pBottom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox6)).BeginInit();
            this.pTitle.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).BeginInit();
            this.SuspendLayout();
            // 
            // label12
            // 
            this.label12.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label12.Location = new System.Drawing.Point(10, 508);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(92, 22);
            this.label12.TabIndex = 13;
            this.label12.Text = "Message";
            this.label12.Visible = false;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.btnNum);
            this.panel2.Location = new System.Drawing.Point(367, 50);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(389, 401);
            this.panel2.TabIndex = 12;
            // 
            // btnNum
            // 
            this.btnNum.BackColor = System.Drawing.Color.White;
            this.btnNum.FBS = System.Windows.Forms.BorderStyle.None;
            this.btnNum.Location = new System.Drawing.Point(2, 10);
            this.btnNum.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnNum.Name = "btnNum";
            this.btnNum.Size = new System.Drawing.Size(383, 385);
            this.btnNum.StyleController = this.styleController1;
            this.btnNum.TabIndex = 6;
            this.btnNum.TextCancel = "Cancel";
            this.btnNum.TextClose = "Close";
            this.btnNum.TextEtc = "00";
            this.btnNum.TextFinish = "Finish";
            this.btnNum.TextOk = "OK";
            this.btnNum.Enter += new System.EventHandler(this.btnNum_Enter);
            this.btnNum.ClickEvent += new System.EventHandler(this.btnNum_ClickEvent);
            // 
            // styleController1
            // 
            this.styleController1.LookAndFeel.SkinName = "Money Twins";
            this.styleController1.LookAndFeel.UseDefaultLookAndFeel = false;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.panel4);
            this.panel1.Controls.Add(this.panel3);
            this.panel1.Controls.Add(this.btnStreetHelp);
            this.panel1.Controls.Add(this.txtCVC);
            this.panel1.Controls.Add(this.label4);
            this.panel1.Controls.Add(this.txtCardNO);
            this.panel1.Controls.Add(this.label9);
            this.panel1.Controls.Add(this.txtStreet);
            this.panel1.Controls.Add(this.txtZIP);
            this.panel1.Controls.Add(this.txtMember);
            this.panel1.Controls.Add(this.txtCardIssuer);
            this.panel1.Controls.Add(this.label8);
            this.panel1.Controls.Add(this.label7);
            this.panel1.Controls.Add(this.label6);
            this.panel1.Controls.Add(this.label5);
            this.panel1.Controls.Add(this.txtExpDate);
            this.panel1.Controls.Add(this.lblOrgBal);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.txtRECV);
            this.panel1.Location = new System.Drawing.Point(0, 50);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(364, 440);
            this.panel1.TabIndex = 11;
            // 
            // panel4
            // 
            this.panel4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel4.Controls.Add(this.label1);
            this.panel4.Location = new System.Drawing.Point(11, 105);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(348, 36);
            this.panel4.TabIndex = 65;
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = System.Drawing.Color.Navy;
            this.label1.Location = new System.Drawing.Point(5, 6);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(339, 24);
            this.label1.TabIndex = 45;
            this.label1.Tag = "";
            this.label1.Text = "Received";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // panel3
            // 
            this.panel3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel3.Controls.Add(this.label2);
            this.panel3.Location = new System.Drawing.Point(10, 12);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(349, 36);
            this.panel3.TabIndex = 64;
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.ForeColor = System.Drawing.Color.Navy;
            this.label2.Location = new System.Drawing.Point(6, 8);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(338, 20);
            this.label2.TabIndex = 47;
            this.label2.Tag = "";
            this.label2.Text = "Due Amount";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnStreetHelp
            // 
            this.btnStreetHelp.Appearance.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnStreetHelp.Appearance.Options.UseFont = true;
            this.btnStreetHelp.CImage = null;
            this.btnStreetHelp.IMGLOCK = true;
            this.btnStreetHelp.Location = new System.Drawing.Point(295, 402);
            this.btnStreetHelp.Name = "btnStreetHelp";
            this.btnStreetHelp.Size = new System.Drawing.Size(65, 28);
            this.btnStreetHelp.StyleController = this.styleController1;
            this.btnStreetHelp.TabIndex = 63;
            this.btnStreetHelp.TagEx = null;
            this.btnStreetHelp.Text = "Street";
            this.btnStreetHelp.Click += new System.EventHandler(this.btnStreetHelp_Click);
            // 
            // txtCVC
            // 
            this.txtCVC.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtCVC.ForeColor = System.Drawing.Color.Black;
            this.txtCVC.Location = new System.Drawing.Point(116, 402);
            this.txtCVC.Name = "txtCVC";
            this.txtCVC.Size = new System.Drawing.Size(97, 29);
            this.txtCVC.TabIndex = 62;
            this.txtCVC.Enter += new System.EventHandler(this.txtCVC_Enter);
            // 
            // label4
            // 
            this.label4.BackColor = System.Drawing.Color.SteelBlue;
            this.label4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label4.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.ForeColor = System.Drawing.Color.White;
            this.label4.Location = new System.Drawing.Point(10, 402);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(105, 29);
            this.label4.TabIndex = 61;
            this.label4.Text = "CVV";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // txtCardNO
            // 
            this.txtCardNO.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtCardNO.Font = new System.Drawing.Font("Arial", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtCardNO.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.txtCardNO.Location = new System.Drawing.Point(116, 208);
            this.txtCardNO.Multiline = true;
            this.txtCardNO.Name = "txtCardNO";
            this.txtCardNO.Size = new System.Drawing.Size(243, 33);
            this.txtCardNO.TabIndex = 4;
            this.txtCardNO.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtCardNO_KeyPress);
            this.txtCardNO.Enter += new System.EventHandler(this.txtCardNO_Enter);
            // 
            // label9
            // 
            this.label9.BackColor = System.Drawing.Color.SteelBlue;
            this.label9.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label9.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label9.ForeColor = System.Drawing.Color.Yellow;
            this.label9.Location = new System.Drawing.Point(10, 207);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(105, 34);
            this.label9.TabIndex = 60;
            this.label9.Tag = "";
            this.label9.Text = "Card No";
            this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // txtStreet
            // 
            this.txtStreet.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtStreet.ForeColor = System.Drawing.Color.Black;
            this.txtStreet.Location = new System.Drawing.Point(116, 372);
            this.txtStreet.Name = "txtStreet";
            this.txtStreet.Size = new System.Drawing.Size(243, 29);
            this.txtStreet.TabIndex = 59;
            // 
            // txtZIP
            // 
            this.txtZIP.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtZIP.ForeColor = System.Drawing.Color.Black;
            this.txtZIP.Location = new System.Drawing.Point(116, 342);
            this.txtZIP.Name = "txtZIP";
            this.txtZIP.Size = new System.Drawing.Size(243, 29);
            this.txtZIP.TabIndex = 58;
            this.txtZIP.Enter += new System.EventHandler(this.txtZIP_Enter);
            // 
            // txtMember
            // 
            this.txtMember.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtMember.ForeColor = System.Drawing.Color.Black;
            this.txtMember.Location = new System.Drawing.Point(116, 312);
            this.txtMember.Name = "txtMember";
            this.txtMember.Size = new System.Drawing.Size(243, 29);
            this.txtMember.TabIndex = 57;
            this.txtMember.Enter += new System.EventHandler(this.txtMember_Enter);
            // 
            // txtCardIssuer
            // 
            this.txtCardIssuer.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtCardIssuer.ForeColor = System.Drawing.Color.Black;
            this.txtCardIssuer.Location = new System.Drawing.Point(116, 282);
            this.txtCardIssuer.Name = "txtCardIssuer";
            this.txtCardIssuer.Size = new System.Drawing.Size(243, 29);
            this.txtCardIssuer.TabIndex = 56;
            this.txtCardIssuer.Enter += new System.EventHandler(this.txtCardIssuer_Enter);
            // 
            // label8
            // 
            this.label8.BackColor = System.Drawing.Color.SteelBlue;
            this.label8.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label8.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label8.ForeColor = System.Drawing.Color.White;
            this.label8.Location = new System.Drawing.Point(10, 372);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(105, 29);
            this.label8.TabIndex = 55;
            this.label8.Tag = "";
            this.label8.Text = "Street";
            this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label7
            // 
            this.label7.BackColor = System.Drawing.Color.SteelBlue;
            this.label7.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label7.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label7.ForeColor = System.Drawing.Color.White;
            this.label7.Location = new System.Drawing.Point(10, 342);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(105, 29);
            this.label7.TabIndex = 54;
            this.label7.Tag = "";
            this.label7.Text = "ZIP";
            this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label6
            // 
            this.label6.BackColor = System.Drawing.Color.SteelBlue;
            this.label6.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label6.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label6.ForeColor = System.Drawing.Color.White;
            this.label6.Location = new System.Drawing.Point(10, 312);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(105, 29);
            this.label6.TabIndex = 53;
            this.label6.Tag = "";
            this.label6.Text = "Member";
            this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label5
            // 
            this.label5.BackColor = System.Drawing.Color.SteelBlue;
            this.label5.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label5.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.ForeColor = System.Drawing.Color.White;
            this.label5.Location = new System.Drawing.Point(10, 282);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(105, 29);
            this.label5.TabIndex = 52;
            this.label5.Tag = "";
            this.label5.Text = "Card issuer";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // txtExpDate
            // 
            this.txtExpDate.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtExpDate.ForeColor = System.Drawing.Color.Black;
            this.txtExpDate.Location = new System.Drawing.Point(116, 252);
            this.txtExpDate.MaxLength = 4;
            this.txtExpDate.Name = "txtExpDate";
            this.txtExpDate.Size = new System.Drawing.Size(243, 29);
            this.txtExpDate.TabIndex = 51;
            this.txtExpDate.Enter += new System.EventHandler(this.txtExpDate_Enter);
            // 
            // lblOrgBal
            // 
            this.lblOrgBal.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblOrgBal.Font = new System.Drawing.Font("Arial", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblOrgBal.Location = new System.Drawing.Point(10, 47);
            this.lblOrgBal.Name = "lblOrgBal";
            this.lblOrgBal.Size = new System.Drawing.Size(349, 52);
            this.lblOrgBal.TabIndex = 50;
            this.lblOrgBal.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label3
            // 
            this.label3.BackColor = System.Drawing.Color.SteelBlue;
            this.label3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label3.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.ForeColor = System.Drawing.Color.White;
            this.label3.Location = new System.Drawing.Point(10, 252);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(105, 29);
            this.label3.TabIndex = 49;
            this.label3.Tag = "";
            this.label3.Text = "Exp.Date";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // txtRECV
            // 
            this.txtRECV.Font = new System.Drawing.Font("Arial", 27.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtRECV.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.txtRECV.Location = new System.Drawing.Point(11, 140);
            this.txtRECV.MaxLength = 8;
            this.txtRECV.Multiline = true;
            this.txtRECV.Name = "txtRECV";
            this.txtRECV.Size = new System.Drawing.Size(348, 54);
            this.txtRECV.TabIndex = 46;
            this.txtRECV.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtRECV.TextChanged += new System.EventHandler(this.txtRECV_TextChanged);
            this.txtRECV.Enter += new System.EventHandler(this.txtRECV_Enter);
            // 
            // label10
            // 
            this.label10.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(192)))));
            this.label10.Location = new System.Drawing.Point(2, 493);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(764, 2);
            this.label10.TabIndex = 19;
            this.label10.Visible = false;
            // 
            // panel5
            // 
            this.panel5.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(225)))), ((int)(((byte)(249)))));
            this.panel5.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel5.Controls.Add(this.lbl_memoicon);
            this.panel5.Controls.Add(this.lblMessage);
            this.panel5.Location = new System.Drawing.Point(10, 491);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(744, 55);
            this.panel5.TabIndex = 149;
            // 
            // lbl_memoicon
            // 
            this.lbl_memoicon.Location = new System.Drawing.Point(14, 15);
            this.lbl_memoicon.Name = "lbl_memoicon";
            this.lbl_memoicon.Size = new System.Drawing.Size(22, 22);
            this.lbl_memoicon.TabIndex = 15;
            // 
            // lblMessage
            // 
            this.lblMessage.Font = new System.Drawing.Font("Arial", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMessage.ForeColor = System.Drawing.Color.Black;
            this.lblMessage.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblMessage.Location = new System.Drawing.Point(49, 9);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new System.Drawing.Size(680, 35);
            this.lblMessage.TabIndex = 14;
            this.lblMessage.Tag = "";
            this.lblMessage.Text = "Please swipe your card";
            this.lblMessage.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // timer1
            // 
            this.timer1.Interval = 300;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // pictureBox3
            // 
            this.pictureBox3.BackgroundImage = UChargePaymentAddIn.Properties.Resources.popup_center_right;
            this.pictureBox3.Dock = System.Windows.Forms.DockStyle.Left;
            this.pictureBox3.Location = new System.Drawing.Point(0, 60);
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.Size = new System.Drawing.Size(5, 486);
            this.pictureBox3.TabIndex = 147;
            this.pictureBox3.TabStop = false;
            // 
            // pictureBox2
            // 
            this.pictureBox2.BackgroundImage = UChargePaymentAddIn.Properties.Resources.popup_center_left;
            this.pictureBox2.Dock = System.Windows.Forms.DockStyle.Right;
            this.pictureBox2.Location = new System.Drawing.Point(757, 60);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(5, 486);
            this.pictureBox2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox2.TabIndex = 146;
            this.pictureBox2.TabStop = false;
            // 
            // pBottom
            // 
            this.pBottom.BackgroundImage = UChargePaymentAddIn.Properties.Resources.popup_bottom_center;
            this.pBottom.Controls.Add(this.pictureBox8);
            this.pBottom.Controls.Add(this.pictureBox6);
            this.pBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pBottom.Location = new System.Drawing.Point(0, 546);
            this.pBottom.Name = "pBottom";
            this.pBottom.Size = new System.Drawing.Size(762, 20);
            this.pBottom.TabIndex = 148;
            // 
            // pictureBox8
            // 
            this.pictureBox8.BackgroundImage = UChargePaymentAddIn.Properties.Resources.popup_bottom_right;
            this.pictureBox8.Dock = System.Windows.Forms.DockStyle.Right;
            this.pictureBox8.Location = new System.Drawing.Point(757, 0);
            this.pictureBox8.Name = "pictureBox8";
            this.pictureBox8.Size = new System.Drawing.Size(5, 20);
            this.pictureBox8.TabIndex = 12;
            this.pictureBox8.TabStop = false;
            // 
            // pictureBox6
            // 
            this.pictureBox6.BackgroundImage = UChargePaymentAddIn.Properties.Resources.popup_bottom_left;
            this.pictureBox6.Dock = System.Windows.Forms.DockStyle.Left;
            this.pictureBox6.Location = new System.Drawing.Point(0, 0);
            this.pictureBox6.Name = "pictureBox6";
            this.pictureBox6.Size = new System.Drawing.Size(5, 20);
            this.pictureBox6.TabIndex = 11;
            this.pictureBox6.TabStop = false;
            // 
            // pTitle
            // 
            this.pTitle.BackgroundImage = UChargePaymentAddIn.Properties.Resources.popup_top_center;
            this.pTitle.Controls.Add(this.chkForce);
            this.pTitle.Controls.Add(this.btnPcdueRpt);
            this.pTitle.Controls.Add(this.lbl_State);
            this.pTitle.Controls.Add(this.lbl_Calicon);
            this.pTitle.Controls.Add(this.lbl_FCaption);
            this.pTitle.Controls.Add(this.pictureBox5);
            this.pTitle.Controls.Add(this.pictureBox4);
            this.pTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.pTitle.Location = new System.Drawing.Point(0, 0);
            this.pTitle.Name = "pTitle";
            this.pTitle.Size = new System.Drawing.Size(762, 60);
            this.pTitle.TabIndex = 145;
            // 
            // chkForce
            // 
            this.chkForce.Location = new System.Drawing.Point(447, 6);
            this.chkForce.Name = "chkForce";
            this.chkForce.Size = new System.Drawing.Size(142, 37);
            this.chkForce.StyleController = this.styleController1;
            this.chkForce.TabIndex = 16;
            this.chkForce.Text = "Force";
            this.chkForce.Visible = false;
            this.chkForce.CheckedChanged += new System.EventHandler(this.chkForce_CheckedChanged);
            // 
            // btnPcdueRpt
            // 
            this.btnPcdueRpt.Appearance.Font = new System.Drawing.Font("Arial", 9F);
            this.btnPcdueRpt.Appearance.Options.UseFont = true;
            this.btnPcdueRpt.CImage = null;
            this.btnPcdueRpt.IMGLOCK = true;
            this.btnPcdueRpt.Location = new System.Drawing.Point(598, 6);
            this.btnPcdueRpt.Name = "btnPcdueRpt";
            this.btnPcdueRpt.Size = new System.Drawing.Size(142, 37);
            this.btnPcdueRpt.StyleController = this.styleController1;
            this.btnPcdueRpt.TabIndex = 63;
            this.btnPcdueRpt.TagEx = null;
            this.btnPcdueRpt.Text = "Find Duplicate";
            this.btnPcdueRpt.Visible = false;
            this.btnPcdueRpt.Click += new System.EventHandler(this.button1_Click);
            // 
            // lbl_State
            // 
            this.lbl_State.AutoSize = true;
            this.lbl_State.BackColor = System.Drawing.Color.Transparent;
            this.lbl_State.Font = new System.Drawing.Font("Arial", 20F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_State.ForeColor = System.Drawing.Color.Red;
            this.lbl_State.Location = new System.Drawing.Point(155, 11);
            this.lbl_State.Name = "lbl_State";
            this.lbl_State.Size = new System.Drawing.Size(110, 32);
            this.lbl_State.TabIndex = 62;
            this.lbl_State.Tag = "";
            this.lbl_State.Text = "Refund";
            // 
            // lbl_Calicon
            // 
            this.lbl_Calicon.BackColor = System.Drawing.Color.Transparent;
            this.lbl_Calicon.Image = UChargePaymentAddIn.Properties.Resources.icon_credit_s;
            this.lbl_Calicon.Location = new System.Drawing.Point(12, 4);
            this.lbl_Calicon.Name = "lbl_Calicon";
            this.lbl_Calicon.Size = new System.Drawing.Size(50, 44);
            this.lbl_Calicon.TabIndex = 58;
            // 
            // lbl_FCaption
            // 
            this.lbl_FCaption.AutoSize = true;
            this.lbl_FCaption.BackColor = System.Drawing.Color.Transparent;
            this.lbl_FCaption.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_FCaption.ForeColor = System.Drawing.Color.White;
            this.lbl_FCaption.Location = new System.Drawing.Point(66, 19);
            this.lbl_FCaption.Name = "lbl_FCaption";
            this.lbl_FCaption.Size = new System.Drawing.Size(88, 16);
            this.lbl_FCaption.TabIndex = 57;
            this.lbl_FCaption.Tag = "1460";
            this.lbl_FCaption.Text = "Credit Card";
            // 
            // pictureBox5
            // 
            this.pictureBox5.BackgroundImage = UChargePaymentAddIn.Properties.Resources.popup_top_right;
            this.pictureBox5.Dock = System.Windows.Forms.DockStyle.Right;
            this.pictureBox5.Location = new System.Drawing.Point(757, 0);
            this.pictureBox5.Name = "pictureBox5";
            this.pictureBox5.Size = new System.Drawing.Size(5, 60);
            this.pictureBox5.TabIndex = 56;
            this.pictureBox5.TabStop = false;
            // 
            // pictureBox4
            // 
            this.pictureBox4.BackgroundImage = UChargePaymentAddIn.Properties.Resources.popup_top_left;
            this.pictureBox4.Dock = System.Windows.Forms.DockStyle.Left;
            this.pictureBox4.Location = new System.Drawing.Point(0, 0);
            this.pictureBox4.Name = "pictureBox4";
            this.pictureBox4.Size = new System.Drawing.Size(5, 60);
            this.pictureBox4.TabIndex = 55;
            this.pictureBox4.TabStop = false;
            // 
            // FrmAuthorize
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(762, 566);
            this.Controls.Add(this.panel5);
            this.Controls.Add(this.pictureBox3);
            this.Controls.Add(this.pictureBox2);
            this.Controls.Add(this.pBottom);
            this.Controls.Add(this.pTitle);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.label12);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panel2);
            this.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.KeyPreview = true;
            this.Name = "FrmAuthorize";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Load += new System.EventHandler(this.F_CALC_CARD_Load);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.F_CALC_CARD_Paint);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.F_CALC_CARD_KeyPress);
            this.panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.styleController1)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel4.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.panel5.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            this.pBottom.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox6)).EndInit();
            this.pTitle.ResumeLayout(false);
            this.pTitle.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).EndInit();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Last response from ProcessorLogic.DoAuthorize, stored by PAYMENT whether the
        /// authorization was approved or declined.
        /// </summary>
        public ICCResponse Response { get; private set; }

        /// <summary>
        /// Processor that performs the authorization. PAYMENT calls it directly, so it must be set
        /// before OK is pressed.
        /// </summary>
        public IProcessorLogic ProcessorLogic { get; set; }

        /// <summary>
        /// Optional track-data parser that timer1_Tick applies to the card-number text; when it is
        /// null, only the built-in ISO 7813 parsing runs.
        /// </summary>
        public IMSRParser MSRParser { get; set; }

        /// <summary>
        /// Request given to the constructor. Its PaymentData supplies the transaction type and
        /// tender amount, and the request is forwarded unchanged to DoAuthorize.
        /// </summary>
        private IAuthRequest authRequest { get; set; }

        /// <summary>
        /// Earlier authorization whose RefNum PAYMENT places in a void request.
        /// </summary>
        public IAuthResponse PrevAuthResponseInfo { get; private set; }

        public IVoidResponse VoidResponse { get; private set; }

        /// <summary>
        /// Wraps m_swipe, which becomes true after track data parses and false after a read error.
        /// PAYMENT uses it to mark the card as swiped or manually entered, and GetResult uses it to
        /// decide whether to derive the issuer from the typed number.
        /// </summary>
        public bool IsSwiped
        {
            get
            {
                return m_swipe;
            }
            set
            {
                m_swipe = value;
            }
        }

        /// <summary>
        /// Track selection parsed from a "t1,t2,t3" flag string: a field equal to "1" enables that
        /// track, any other value disables it, and usecnt counts the enabled tracks.
        /// </summary>
        public struct TRACKUSE
        {
            public bool btrack1;
            public bool btrack2;
            public bool btrack3;

            public int usecnt;
            public TRACKUSE(string _instr)
            {
                string[] p = _instr.Split(new char[] { ',' });

                // A string without exactly three comma-separated fields disables every track; for
                // example "1,1" gives three false flags and usecnt 0.
                if (p.Length != 3)
                {
                    btrack1 = false;
                    btrack2 = false;
                    btrack3 = false;

                    usecnt = 0;
                    return;
                }



                // For example, "1,1,0" sets btrack1 and btrack2 true and btrack3 false, so usecnt
                // ends at 2.
                usecnt = 0;
                btrack1 = (p[0] == "1" ? true : false);
                btrack2 = (p[1] == "1" ? true : false);
                btrack3 = (p[2] == "1" ? true : false);

                usecnt += (btrack1 ? 1 : 0);
                usecnt += (btrack2 ? 1 : 0);
                usecnt += (btrack3 ? 1 : 0);
            }
        }

        public enum TTYPE
        {
            SALE = 0,
            VOID = 1,
            RETURN = 2,
            PREPAYEDVOID = 3
        };

        string m_format = "";
        /// <summary>
        /// Result record returned by GetResult. calcbal writes the amounts, PAYMENT writes the
        /// approval data, and the swipe handlers write the issuer code and name.
        /// </summary>
        PAYINFO m_payinfo = new PAYINFO();

        /// <summary>
        /// ISO 7813 track parser. It holds the last parsed PAN, expiry, holder name and raw tracks,
        /// which PAYMENT reads when building the request.
        /// </summary>
        AddInImp.CardParserISO7813 m_cp = new AddInImp.CardParserISO7813();

        /// <summary>
        /// Card data of the sale to void, used by F_CALC_CARD_Load when m_strorgfullnum is empty.
        /// </summary>
        string m_strIDSTR = string.Empty;
        string m_strExpDate = string.Empty;
        string m_strCardCompany_Name = string.Empty;
        string m_strAPPNO = string.Empty;

        /// <summary>
        /// Reads authrequest.PaymentData at once, so a null request throws a NullReferenceException
        /// here.
        /// </summary>
        public FrmAuthorize(IAuthRequest authrequest, IProcessorLogic processorlogic)
        {
            InitializeComponent();
                        
            ProcessorLogic = processorlogic;

            authRequest = authrequest;
            this.transType = authRequest.PaymentData.TransactionType;
            
            // Refunds lock the received box at the tender amount. Voids also lock the card fields,
            // because F_CALC_CARD_Load fills them from the original sale.
            if (this.transType == Jalvania.AddIn.Tender.CCTransactionType.Refund)
            {
                lbl_State.Visible = true;
                this.lbl_State.Text = "Refund";
                txtRECV.Enabled = false;
                
            }
            else if (this.transType == Jalvania.AddIn.Tender.CCTransactionType.Void)
            {
                lbl_State.Visible = true;
                this.lbl_State.Text = "Void";
                txtRECV.Enabled = false;
                txtCardIssuer.Enabled = false;
                txtCardNO.Enabled = false;
                txtExpDate.Enabled = false;
            }
            else
            {
                lbl_State.Visible = false;
            }


            // The tender amount is shown with "##0.00" (5 becomes "5.00", 1234.5 becomes
            // "1234.50"), and the received box starts at the full due amount.
            m_dorgbal = authRequest.PaymentData.TenderAmount;

            lblOrgBal.Text = m_dorgbal.ToString("##0.00");
            txtRECV.Text = lblOrgBal.Text;
            label3.Text = "Exp.Date\r\n(MMYY)";

            // Start sentinels, end sentinels and field separators for ISO 7813 track 1 and track
            // 2. The KeyPress handler and timer1_Tick rely on them to find where each track begins
            // and ends.
            m_cp.Track1SS = "%";
            m_cp.Track1ES = "?";
            m_cp.Track1FS = "^";
            m_cp.Track2SS = ";";
            m_cp.Track2ES = "?";
            m_cp.Track2FS = "=";

            // Both track 1 and track 2 must arrive before a keyboard swipe counts as complete.
            m_tuse = new TRACKUSE("1,1,0");
        }

        /// <summary>
        /// Returns focus to the text box whose index is in focusidx, falling back to the
        /// card-number box for any other index. btnNum_Enter calls it so that tapping the keypad
        /// does not leave the keypad holding focus.
        /// </summary>
        void FocusMove()
        {
            switch (focusidx)
            {
                case 0: txtRECV.Focus(); break;
                case 1: txtCardNO.Focus(); break;
                case 2: txtExpDate.Focus(); break;
                case 3: txtCardIssuer.Focus(); break;
                case 4: txtMember.Focus(); break;
                case 5: txtZIP.Focus(); break;
                case 6: txtCVC.Focus(); break;
                default: txtCardNO.Focus(); break;
            }
        }
        /// <summary>
        /// Index of the last entered box: 0 received, 1 card number, 2 expiry, 3 issuer, 4 member,
        /// 5 ZIP, 6 CVV. The Enter handlers set it, and FocusMove and btnNum_ClickEvent read it.
        /// </summary>
        private int focusidx = 0;
        /// <summary>
        /// Dispatches each keypad button by its Name. Clear empties the target box, close cancels
        /// the form, OK checks the input and authorizes, and any other button appends its caption
        /// to the box chosen by focusidx. Branches that return early skip the trailing calcbal.
        /// </summary>
        private void btnNum_ClickEvent(object sender, EventArgs e)
        {
            SimpleButton btn = sender as SimpleButton;
            if (btn == null)
            {
                clsUtil.L4NLogger.AppendLog("Button Click Failed", ZENMETOR.Util.Log4NetLogger.LogType.Error);
                return;
            }

            TextBox txt;

            switch (focusidx)
            {
                case 0: txt = txtRECV; break;
                case 1: txt = txtCardNO; break;
                case 2: txt = txtExpDate; break;
                case 3: txt = txtCardIssuer; break;
                case 4: txt = txtMember; break;
                case 5: txt = txtZIP; break;
                case 6: txt = txtCVC; break;
                default: txt = txtCardNO; break;
            }

            switch (btn.Name)
            {
                case "btnClear": txt.Text = ""; break;
                case "btnClose":
                    DialogResult = System.Windows.Forms.DialogResult.Cancel;
                    break;
                case "btnOK":
                    clsUtil.L4NLogger.AppendLog("BtnOK Pressed", Log4NetLogger.LogType.Trial);
                    // Authorization, Sales and Tip require a non-zero amount and a card number of
                    // at least 14 characters before PAYMENT runs; each failed check leaves a
                    // message and keeps the form open.
                    switch (this.transType)
                    {
                        case CCTransactionType.Authorization:
                        case CCTransactionType.Sales:
                        case CCTransactionType.Tip:
                            if (String.IsNullOrEmpty(txtRECV.Text) || str2float(txtRECV.Text) == 0.0)
                            {
                                this.lblMessage.Text = "Amount can not be $0.00";
                                return;
                            }
                            if (str2float(this.lblOrgBal.Text) != 0.0)
                            {
                                if (str2float(this.txtRECV.Text == "" ? "0" : this.txtRECV.Text) == 0)
                                {
                                    this.lblMessage.Text = "Amount can not be $0.00";
                                    return;
                                }
                            }

                            // An empty card number opens a message box and returns without
                            // authorizing.
                            if (this.txtCardNO.Text.Trim() == "")
                            {
                                using (F_BAS_MESSAGE f_obj01 = new F_BAS_MESSAGE("Accept", "Balance Check", MsgBtn.OK))
                                {
                                    f_obj01.ShowDialog();
                                }
                                return;
                            }
                            else
                            {
                                if (this.txtCardNO.Text.Trim().Length < 14)
                                {
                                    this.lblMessage.Text = "Please check the card number";
                                    return;
                                }
                            }

                            if (str2float(this.txtRECV.Text == "" ? "0" : this.txtRECV.Text) == 0)
                            {
                                this.txtCardNO.Text = "";
                                DialogResult = System.Windows.Forms.DialogResult.OK;
                                return;
                            }

                            // Action codes "000", "010" and "0P1" are accepted. A "094" also shows
                            // the Force button already checked, so the next OK asks for
                            // confirmation and then sends ForceDuplicate.
                            string strmsg = PAYMENT();
                            if (strmsg != "000" && strmsg != "010" && strmsg != "0P1")
                            {
                                if (strmsg == "094")
                                {
                                    this.chkForce.Checked = true;
                                    this.chkForce.Visible = true;
                                }
                                return;
                            }

                            // The stored card number is masked before the form closes, so
                            // GetResult hands back the masked form of the account data the
                            // processor returned.
                            m_payinfo.strcardno = AddInImp.CardParserISO7813.MaskCardNo(m_payinfo.strcardno);

                            DialogResult = System.Windows.Forms.DialogResult.OK;
                            break;
                        case CCTransactionType.Void:
                            // Set before PAYMENT so a failed void is still reported through
                            // GetTryVoidFlag; for voids only "000" closes the form.
                            bTryVoidFlag = true;

                            string _result = PAYMENT();
                            if (_result != "000")
                            {
                                return;
                            }

                            DialogResult = System.Windows.Forms.DialogResult.OK;
                            break;

                        // Refunds check only that some card number is present, because the amount
                        // box is locked to the tender amount.
                        case CCTransactionType.PrepaidReturn:
                        case CCTransactionType.Refund:
                            if (string.IsNullOrEmpty(txtCardNO.Text))
                            {
                                this.lblMessage.Text = "Please check the card number";
                                return;
                            }
                            string _result1 = PAYMENT();
                            if (_result1 != "000" && _result1 != "010" && _result1 != "0P1")
                            {
                                return;
                            }
                            DialogResult = System.Windows.Forms.DialogResult.OK;
                            break;
                    }

                    break;
                default:
                    // Appended keypad digits are checked against the due amount. With 25.00 due,
                    // pressing 5 after "25" makes "255", which exceeds 25 and empties the box.
                    txt.Text += btn.Text;
                    if (txt.Name == "txtRECV")
                    {
                        if (str2float(this.txtRECV.Text == "" ? "0" : this.txtRECV.Text) > (double)m_dorgbal)
                        {
                            this.txtRECV.Text = "";
                        }
                    }
                    break;
            }
            // Keeps m_payinfo's balance and paid amounts in step with the received box after every
            // keypad action that did not return early.
            calcbal();
        }

        /// <summary>
        /// Fills the fields that nothing else keeps current: the customer name escaped through
        /// dbescape and the expiry as typed. For manual entry it also derives the issuer name from
        /// the typed card number, since no swipe has set it.
        /// </summary>
        public PAYINFO GetResult()
        {
            m_payinfo.CustomerName = dbescape(txtMember.Text.Trim());
            m_payinfo.strcardexpdate = txtExpDate.Text.Trim();

            if (!m_swipe)
            {
                string strtmp = string.Empty;
                m_payinfo.strcpname = m_cp.numtocomp(txtCardNO.Text.Trim(), ref strtmp);
            }
            return m_payinfo;
        }

        /// <summary>
        /// Derives the balance after payment from the due label and the received box. For example,
        /// due 50.00 and received 30 give dafterbal 20, dorgbal 50 and dpayed 30; a negative
        /// difference is clamped to 0.
        /// </summary>
        void calcbal()
        {
            double bal = str2float(this.lblOrgBal.Text);
            double recv = str2float(this.txtRECV.Text == "" ? "0" : this.txtRECV.Text);
            double aftbal = 0;
            aftbal = bal - recv;
            if (aftbal < 0)
            {
                double chg = Math.Abs(aftbal);
                aftbal = 0;
            }
            m_payinfo.dafterbal = aftbal;
            m_payinfo.dorgbal = bal;
            m_payinfo.dpayed = recv;
            m_payinfo.strinst = "0";

            // Voids carry the original card number and the reference number loaded in
            // F_CALC_CARD_Load.
            if(this.transType == Jalvania.AddIn.Tender.CCTransactionType.Void)
            {
                m_payinfo.strcardno = this.txtCardNO.Text.Trim();
                m_payinfo.strappno = m_cancelrefno;
            }
        }

        /// <summary>
        /// Opens a text-input dialog for the street and copies its RES value only when the dialog
        /// closes with OK.
        /// </summary>
        private void btnStreetHelp_Click(object sender, EventArgs e)
        {
            using (F_INPUTTEXT f_obj01 = new F_INPUTTEXT())
            {
                DialogResult f_obj01result = f_obj01.ShowDialog();
                if (f_obj01result == DialogResult.OK)
                {
                    this.txtStreet.Text = f_obj01.RES;
                }
            }
        }

        private void txtCardNO_Enter(object sender, EventArgs e)
        {
            // Records the keypad target; these indexes are shared with FocusMove and
            // btnNum_ClickEvent.
            focusidx = 1;
        }

        private void txtExpDate_Enter(object sender, EventArgs e)
        {
            focusidx = 2;
        }

        private void txtCardIssuer_Enter(object sender, EventArgs e)
        {
            focusidx = 3;
        }

        private void txtMember_Enter(object sender, EventArgs e)
        {
            focusidx = 4;
        }

        private void txtZIP_Enter(object sender, EventArgs e)
        {
            focusidx = 5;
        }

        private void txtCVC_Enter(object sender, EventArgs e)
        {
            focusidx = 6;
        }

        //////////////////////////////// CARD AUTHOR ///////////////////////////////////////
        private string PAYMENT()
        {
            // Returned when no request is sent or sending fails. No caller's accepted code list
            // contains it, so it always counts as a failure.
            string RET_VALUE = "-100";
            VANINFO vaninfo = new VANINFO();

            string strvan = "VN100";

            if (strvan == null || strvan.Trim() == "" || 
                (strvan == "VN101" && string.IsNullOrEmpty(vaninfo.Path)))
            {
                using (F_BAS_MESSAGE f_obj01 = new F_BAS_MESSAGE("No Set", "No Set Merchant Processor."))
                {
                    f_obj01.ShowDialog();
                    this.lblMessage.Text = "Error : No Set Merchant Processor.";
                    return RET_VALUE; 
                }
            }
            else
            {
                vaninfo.TimeOut = 30;
                try
                {
                    // Disables the form during the request to block further input. The
                    // force-cancel branch and the finally block below re-enable and reactivate it.
                    this.Enabled = false;

                    if (this.transType == Jalvania.AddIn.Tender.CCTransactionType.Authorization||
                        this.transType == Jalvania.AddIn.Tender.CCTransactionType.Sales||
                        this.transType == Jalvania.AddIn.Tender.CCTransactionType.Tip||
                        this.transType == Jalvania.AddIn.Tender.CCTransactionType.Refund||
                        this.transType == Jalvania.AddIn.Tender.CCTransactionType.PrepaidReturn)
                    {
                        // Authorization, Sales and Tip are sent as Sale; Refund and PrepaidReturn
                        // are sent as Return.
                        if (this.transType == Jalvania.AddIn.Tender.CCTransactionType.Authorization ||
                            this.transType == Jalvania.AddIn.Tender.CCTransactionType.Sales ||
                            this.transType == Jalvania.AddIn.Tender.CCTransactionType.Tip)
                        {
                            vaninfo.Ttype = TRANTYPE.Sale;
                        }
                        else
                        {
                            vaninfo.Ttype = TRANTYPE.Return;
                        }


                        // Forcing is used only after the operator confirms the duplicate warning;
                        // cancelling returns "-100" without contacting the processor.
                        if (chkForce.Checked == true)
                        {
                            using (F_BAS_MESSAGE msg = new F_BAS_MESSAGE("Warning", "Forced Transaction may cause duplicate transaction, would like to continue?", MsgBtn.OKCancel))
                            {
                                var res = msg.ShowDialog();
                                if (res == DialogResult.OK)
                                {
                                    vaninfo.ForceTransaction = ForceType.ForceDuplicate;
                                }
                                else
                                {
                                    this.Enabled = true;
                                    this.Activate();
                                    return RET_VALUE;
                                }
                            }
                        }
                        else
                        {
                            vaninfo.ForceTransaction = ForceType.None;
                        }
                        

                        // The raw tracks are joined as track 1, CRLF, then track 2, using
                        // whichever of them the parser holds.
                        if (string.IsNullOrEmpty(m_cp.Track1) == false)
                        {
                            vaninfo.Track2info = m_cp.Track1 + "\r\n";
                        }

                        if (string.IsNullOrEmpty(m_cp.Track2) == false)
                        {
                            vaninfo.Track2info += m_cp.Track2;
                        }

                        // Parser values are set first. The typed fields below override them when
                        // not blank, and the typed card number is used only when the parser has no
                        // PAN.
                        vaninfo.Cardno = m_cp.PAN;
                        vaninfo.Expdate = m_cp.ExpDate;
                        vaninfo.Name = m_cp.AccountHolderName;
                        vaninfo.CardPresence = PresenceTYPE.False;
                        vaninfo.Amount = Math.Abs(str2float(this.txtRECV.Text == "" ? "0" : this.txtRECV.Text.Trim()));
                    }
                    else if (this.transType == Jalvania.AddIn.Tender.CCTransactionType.Void)
                    {
                        vaninfo.Amount = Math.Abs(str2float(this.txtRECV.Text == "" ? "0" : this.txtRECV.Text.Trim()));
                        vaninfo.Ttype = TRANTYPE.Void;
                        // A void sends no card data of its own; it points at the earlier
                        // authorization through its reference number.
                        vaninfo.refNum = PrevAuthResponseInfo.RefNum;
                    }

                    // m_swipe decides whether the card is reported as swiped or manually entered.
                    if (m_swipe)
                    {
                        vaninfo.CardUse = CardType.Swipe;
                    }
                    else
                    {
                        vaninfo.CardUse = CardType.Manual;
                    }

                    if (this.txtStreet.Text.Trim() != "")
                    {
                        vaninfo.street = this.txtStreet.Text;
                    }

                    if (this.txtZIP.Text.Trim() != "")
                    {
                        vaninfo.Zipcode = this.txtZIP.Text;
                    }

                    if (this.txtCVC.Text.Trim() != "")
                    {
                        vaninfo.cvc = this.txtCVC.Text;
                    }

                    if (this.txtExpDate.Text.Trim() != "")
                    {
                        vaninfo.Expdate = this.txtExpDate.Text;
                    }

                    if (!string.IsNullOrEmpty(this.txtMember.Text.Trim()))
                    {
                        vaninfo.Name = this.txtMember.Text.Trim();
                    }

                    if (string.IsNullOrEmpty(vaninfo.Cardno))
                    {
                        vaninfo.Cardno = this.txtCardNO.Text.Trim();
                    }
                }
                catch (Exception ex)
                {
                    // An exception while building the request shows its full text and cancels the
                    // form.
                    using (F_BAS_MESSAGE f_obj01 = new F_BAS_MESSAGE("Error", ex.ToString()))
                    {
                        f_obj01.ShowDialog();
                    }
                    DialogResult = System.Windows.Forms.DialogResult.Cancel;
                    return RET_VALUE;
                }

                strvan = "VN100"; // Hard coding

                try 
                {
                    switch (strvan)
                    {
                        case "VN100": //Jalvania
                            {
                                try
                                {
                                    vaninfo.CardPresence = PresenceTYPE.True;

                                    ICCResponse response = null;

                                    
                                    string strCardExp = vaninfo.Expdate;

                                    string stryear = string.Empty;
                                    
                                    // Reorders the expiry from MMYY to YYMM, so "1225" becomes
                                    // "2512"; values that are not exactly four characters pass
                                    // through unchanged.
                                    if (!string.IsNullOrEmpty(strCardExp) && strCardExp.Length == 4)
                                    {
                                        strCardExp = strCardExp.Substring(2, 2) + strCardExp.Substring(0, 2);
                                    }

                                    if (vaninfo.Ttype == TRANTYPE.Sale || vaninfo.Ttype == TRANTYPE.Return)
                                    {
                                        // The MSR parser's card number takes priority over the one
                                        // built above. The CVV-present flag follows whether a CVV
                                        // was typed, and the last argument asks the processor to
                                        // allow a duplicate.
                                        response = ProcessorLogic.DoAuthorize(authRequest,
                                                                            Convert.ToDecimal(vaninfo.Amount),
                                                                            currMSRdata,
                                                                            currMSRdata?.CardNumber ?? vaninfo.Cardno,
                                                                            strCardExp,
                                                                            vaninfo.Zipcode,
                                                                            vaninfo.street,
                                                                            !String.IsNullOrEmpty(vaninfo.cvc),
                                                                            vaninfo.cvc,
                                                                            string.Empty,
                                                                            false,
                                                                            false,
                                                                            vaninfo.ForceTransaction == ForceType.ForceDuplicate);
                                    } else if( vaninfo.Ttype == TRANTYPE.Void || vaninfo.Ttype == TRANTYPE.PrepayedVoid )
                                    {
                                        throw new ApplicationException("Not implememted in this form Please use other form");
                                    }

                                    // The response is kept even on a decline so the caller can
                                    // inspect it through Response.
                                    Response = response;
                                    
                                    // On approval the action code becomes the return value, and
                                    // the approval code, reference number and account data go into
                                    // m_payinfo. btnNum_ClickEvent then decides from the code
                                    // whether to close.
                                    if(response.AuthorizationStatus == AuthStatus.Approved)
                                    {
                                        RET_VALUE = response.ActionCode;
                                        this.lblMessage.Text = "";
                                        m_payinfo.strappno = response.ApprovalCode;
                                        m_payinfo.strTroutID = response.RefNum;
                                        m_payinfo.strcardno = response.AccountData;
                                    }
                                    else
                                    {
                                        // A "094" decline shows the Force button. The message line
                                        // lists the approval code, reference number, response text
                                        // and error reason.
                                        if(response.ActionCode == "094" )
                                        {
                                            this.chkForce.Visible = true;
                                            this.chkForce.Enabled = true;
                                        }
                                        lblMessage.Text = "Error Code : " + response.ApprovalCode + "\r\n"
                                            + response.RefNum + " - " + response.ResponseMessage + " " + response.ErrorReason;
                                    }
                                }
                                catch (Exception ex1)
                                {
                                    // Processor exceptions are shown and logged but not rethrown,
                                    // so PAYMENT then returns "-100".
                                    MessageBox.Show(ex1.ToString());
                                    clsUtil.L4NLogger.AppendLog(ex1.Message, Log4NetLogger.LogType.Exception, ex1);
                                }
                                break;
                            }
                    }
                    return RET_VALUE;
                }
                catch
                {
                    DialogResult = System.Windows.Forms.DialogResult.Cancel;
                    return RET_VALUE;
                }
                finally
                {
                    // Runs on every exit from the sending block: it restores the form and
                    // recomputes the balance.
                    this.Enabled = true;
                    this.Activate();
                    calcbal();
                }
            }
        }

        private void txtRECV_Enter(object sender, EventArgs e)
        {
            focusidx = 0;
        }

        /// <summary>
        /// Repeats the amount set-up from the constructor, then, for voids, locks every card field
        /// and fills them from the original sale.
        /// </summary>
        private void F_CALC_CARD_Load(object sender, EventArgs e)
        {
            
            if (authRequest == null)
            {
                lblOrgBal.Text = m_dorgbal.ToString("##0.00");
                txtRECV.Text = lblOrgBal.Text;
            }
            else
            {
                m_dorgbal = authRequest.PaymentData.TenderAmount;
                lblOrgBal.Text = m_dorgbal.ToString("##0.00");
                txtRECV.Text = lblOrgBal.Text;
            }

            if (this.transType == Jalvania.AddIn.Tender.CCTransactionType.Void)
            {
                // Without an original sale key, the card number, expiry, issuer and reference come
                // from the m_str* fields.
                if (String.IsNullOrEmpty(m_strorgfullnum))
                {
                    txtCardIssuer.Enabled = false;
                    txtCardNO.Enabled = false;
                    txtExpDate.Enabled = false;
                    txtMember.Enabled = false;
                    txtCVC.Enabled = false;
                    txtRECV.Enabled = false;

                    txtCardNO.Text = m_strIDSTR;
                    txtExpDate.Text = m_strExpDate;
                    txtCardIssuer.Text = m_strCardCompany_Name;
                    m_cancelrefno = m_strAPPNO;
                }
                else
                {
                    txtCardIssuer.Enabled = false;
                    txtCardNO.Enabled = false;
                    txtExpDate.Enabled = false;
                    txtMember.Enabled = false;
                    txtCVC.Enabled = false;
                    txtRECV.Enabled = false;

                    System.Collections.ArrayList ar = new System.Collections.ArrayList();

                    // Finds the sale row by matching the concatenation of hdate, hno and sno
                    // against m_strorgfullnum, with single quotes doubled before the key is placed
                    // in the SQL text. If several rows match, the last one read fills the fields.
                    clsDBProcess.DBSelect("select IDSTR,EXPDATE,CARDCOMPANY_NAME,APPNO " + Environment.NewLine +
                            "from sale_ac " + Environment.NewLine +
                            "where hdate+hno+convert(varchar(20),sno) = '" + m_strorgfullnum.Replace("'", "''") + "'"
                        , ar);

                    foreach (string[] _ar in ar)
                    {
                        txtCardNO.Text = _ar[0];
                        txtExpDate.Text = _ar[1];
                        txtCardIssuer.Text = _ar[2];
                        m_cancelrefno = _ar[3];
                    }
                }
            }
            // calcbal copies the loaded card number and reference number into m_payinfo.
            calcbal();
        }

        /// <summary>
        /// Places the Refund or Void label directly to the right of the caption and 8 pixels
        /// higher. With the designer's caption at (66,19) and a width of 88, the label lands at
        /// (154,11).
        /// </summary>
        private void F_CALC_CARD_Paint(object sender, PaintEventArgs e)
        {
            if (this.lbl_State.Visible)
            {
                this.lbl_State.Location = new Point((int)this.lbl_FCaption.Location.X + this.lbl_FCaption.Width,
                (int)this.lbl_FCaption.Location.Y - 8
                );
            }
        }

        /// <summary>
        /// Reports whether a void was attempted in this form; the OK handler sets the flag
        /// regardless of the outcome.
        /// </summary>
        public bool GetTryVoidFlag()
        {
            return this.bTryVoidFlag;
        }
        /// <summary>
        /// Reader keystrokes captured since the start sentinel; cleared after a successful parse or
        /// a read error.
        /// </summary>
        string m_text = "";
        /// <summary>
        /// Backing field for IsSwiped.
        /// </summary>
        bool m_swipe = false;
        /// <summary>
        /// Due amount taken from the request; it is the upper limit for the received amount in
        /// txtRECV_TextChanged and in the keypad handler.
        /// </summary>
        decimal m_dorgbal = 0;

        /// <summary>
        /// Returns at once when the card-number box has focus, because timer1_Tick parses that
        /// box's text instead.
        /// </summary>
        private void F_CALC_CARD_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (txtCardNO.Focused) return;

            // Keystrokes are collected from the start sentinel of the first track in use onward,
            // track 1's when it is used, else track 2's. Once the buffer holds that sentinel,
            // every later key is appended and swallowed, so reader output never reaches the
            // focused text box.
            string startSentinel = m_tuse.btrack1 ? m_cp.Track1SS : m_cp.Track2SS;
            if (e.KeyChar.ToString() == startSentinel || m_text.IndexOf(startSentinel) > -1)
            {
                m_text += e.KeyChar;
                e.Handled = true;
                string strComCode = "";
                       
                try
                {
                    // With both tracks in use, the read is complete only once the end of track 2
                    // has arrived.
                    if (m_tuse.btrack1 && m_tuse.btrack2)
                    {
                        string str = m_text;

                        bool blnPass = false;

                        // When both tracks share an end sentinel, the sentinels are counted by the
                        // length lost on removing them. "%…?;…?" holds two '?', so the read is
                        // complete; with a single '?' the buffer keeps growing.
                        if (m_cp.Track1ES == m_cp.Track2ES)
                        {
                            int t2cnt = str.Length - str.Replace(m_cp.Track2ES, "").Length;
                            if (t2cnt == 2)
                            {
                                blnPass = true;
                            }
                        }
                        else if (str.IndexOf(m_cp.Track1ES) > 0 && str.IndexOf(m_cp.Track2ES) > 0)
                        {
                            blnPass = true;
                        }

                        if (blnPass)
                        {
                            m_cp.PAN = "";
                            // Success needs ParseTrack1 to return 1 and ParseTrack2 to return 2.
                            // The screen shows the masked PAN, while the full PAN stays in m_cp
                            // for PAYMENT.
                            if (m_cp.ParseTrack1(m_text) == 1 && m_cp.ParseTrack2(m_text) == 2)
                            {                            
                                m_swipe = true;
                                txtCardNO.Text = AddInImp.CardParserISO7813.MaskCardNo(m_cp.PAN);

                                txtCardIssuer.Text = m_cp.numtocomp(m_cp.PAN, ref strComCode);
                                txtExpDate.Text = m_cp.ExpDate;
                                txtMember.Text = m_cp.AccountHolderName;
                                this.m_payinfo.strcodeCP = strComCode;
                                this.m_payinfo.strcpname = this.txtCardIssuer.Text.Trim();
                                lblMessage.Text = "Card Swipe Success";
                                this.m_text = "";
                            }
                            else
                            {
                                // A failed parse clears the buffer and every card field, so the
                                // next swipe starts fresh.
                                m_text = "";
                                txtCardNO.Text = "";
                                txtCardIssuer.Text = "";
                                txtExpDate.Text = "";
                                txtMember.Text = "";
                                lblMessage.Text = "Card Read Error";
                                m_swipe = false;
                            }
                        }
                    }
                    else if (m_tuse.btrack1 && !m_tuse.btrack2)
                    {
                        // With track 1 alone, the read is complete once its end sentinel appears
                        // after the first character of the buffer.
                        bool blnPass = false;
                        if (m_text.IndexOf(m_cp.Track1ES) > 0)
                        {
                            blnPass = true;
                        }

                        if (blnPass)
                        {
                            m_cp.PAN = "";
                            if (m_cp.ParseTrack1(m_text) == 1)
                            {
                                m_swipe = true;
                                txtCardNO.Text = AddInImp.CardParserISO7813.MaskCardNo(m_cp.PAN);

                                txtCardIssuer.Text = m_cp.numtocomp(m_cp.PAN, ref strComCode);
                                txtExpDate.Text = m_cp.ExpDate;
                                txtMember.Text = m_cp.AccountHolderName;
                                this.m_payinfo.strcodeCP = strComCode;
                                this.m_payinfo.strcpname = this.txtCardIssuer.Text.Trim();
                                lblMessage.Text = "Card Swipe Success";
                                this.m_text = "";
                            }
                            else
                            {
                                m_text = "";
                                txtCardNO.Text = "";
                                txtCardIssuer.Text = "";
                                txtExpDate.Text = "";
                                txtMember.Text = "";
                                lblMessage.Text = "Card Read Error";
                                m_swipe = false;
                            }
                        }
                    }
                    else if (!m_tuse.btrack1 && m_tuse.btrack2)
                    {
                        // With track 2 alone, the read is complete once its end sentinel appears
                        // after the first character of the buffer.
                        bool blnPass = false;
                        if (m_text.IndexOf(m_cp.Track2ES) > 0)
                        {
                            blnPass = true;
                        }

                        if (blnPass)
                        {
                            m_cp.PAN = "";
                            if (m_cp.ParseTrack2(m_text) == 2)
                            {
                                m_swipe = true;
                                txtCardNO.Text = AddInImp.CardParserISO7813.MaskCardNo(m_cp.PAN);

                                txtCardIssuer.Text = m_cp.numtocomp(m_cp.PAN, ref strComCode);
                                txtExpDate.Text = m_cp.ExpDate;
                                txtMember.Text = m_cp.AccountHolderName;
                                this.m_payinfo.strcodeCP = strComCode;
                                this.m_payinfo.strcpname = this.txtCardIssuer.Text.Trim();
                                lblMessage.Text = "Card Swipe Success";
                                this.m_text = "";
                            }
                            else
                            {
                                m_text = "";
                                txtCardNO.Text = "";
                                txtCardIssuer.Text = "";
                                txtExpDate.Text = "";
                                txtMember.Text = "";
                                lblMessage.Text = "Card Read Error";
                                m_swipe = false;
                            }
                        }
                    }
                    else
                    {
                        // With no track in use, the account part of the stored track 2 (sentinels
                        // removed, text before the first '=') is compared with the stored PAN, and
                        // a mismatch counts as a read error.
                        if (m_cp.Track2.Replace(m_cp.Track2SS, "").Replace(m_cp.Track2ES, "").Split(m_cp.Track2FS.ToCharArray())[0] != m_cp.PAN)
                        {
                            m_text = "";
                            txtCardNO.Text = "";
                            txtCardIssuer.Text = "";
                            txtExpDate.Text = "";
                            txtMember.Text = "";
                            lblMessage.Text = "Card Read Error";
                            m_swipe = false;
                        }
                    }

                }
                catch
                {
                    // Any exception from parsing is treated as a read error and clears the card
                    // fields.
                    m_text = "";
                    txtCardNO.Text = "";
                    txtCardIssuer.Text = "";
                    txtExpDate.Text = "";
                    txtMember.Text = "";
                    lblMessage.Text = "Card Read Error";
                    m_swipe = false;
                }
            }
        }

        private void btnNum_Enter(object sender, EventArgs e)
        {
            // Sends focus back to the last edited box so keypad input keeps its target.
            FocusMove();
        }

        /// <summary>
        /// Keeps typed or keypad amounts within the due amount: a value above m_dorgbal empties the
        /// box, and the balance is then recomputed.
        /// </summary>
        private void txtRECV_TextChanged(object sender, EventArgs e)
        {
            if(str2float(this.txtRECV.Text == "" ? "0" : this.txtRECV.Text) > (double)m_dorgbal)
            {
                this.txtRECV.Text = "";
            }

            calcbal();
        }

        /// <summary>
        /// Each key in the card-number box restarts the 300 ms timer, so timer1_Tick runs once
        /// typing or a reader burst pauses.
        /// </summary>
        private void txtCardNO_KeyPress(object sender, KeyPressEventArgs e)
        {
            timer1.Stop();
            timer1.Start();
        }

        private void button1_Click(object sender, EventArgs e)
        {
            processDupTrans();
        }

        void processDupTrans()
        {
            MessageBox.Show("Not Implemented");
        }

        private void chkForce_CheckedChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Stops the timer first so each pause is handled once. If MSRParser recognises the text,
        /// its expiry and member name fill the fields and the result is kept for PAYMENT.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            timer1.Enabled = false;
            if (MSRParser != null)
            {
                IMSRDeviceData data = MSRParser.ParseTrackData(this.txtCardNO.Text.Trim());
                if (data != null)
                {
                    string strComCode = "";
                    this.txtCardIssuer.Text = m_cp.numtocomp(m_cp.PAN, ref strComCode);
                    this.txtExpDate.Text = data.ExpDate;
                    this.txtMember.Text = data.MemberName;

                    currMSRdata = data;
                }
            }

            try
            {
                string strComCode = "";
                // Unlike the form-level handler, either end sentinel is enough here and either
                // track may parse. On success, the masked PAN replaces the raw track text in the
                // box.
                if (m_tuse.btrack1 && m_tuse.btrack2)
                {
                    string str = this.txtCardNO.Text;
                    bool blnPass = false;
                    if (str.IndexOf(m_cp.Track1ES) > 0 || str.IndexOf(m_cp.Track2ES) > 0)
                    {
                        blnPass = true;
                    }

                    if (blnPass)
                    {
                        m_cp.PAN = "";
                        if (m_cp.ParseTrack1(this.txtCardNO.Text) == 1 || m_cp.ParseTrack2(this.txtCardNO.Text) == 2)
                        {
                            m_swipe = true;
                            txtCardNO.Text = AddInImp.CardParserISO7813.MaskCardNo(m_cp.PAN);

                            txtCardIssuer.Text = m_cp.numtocomp(m_cp.PAN, ref strComCode);
                            txtExpDate.Text = m_cp.ExpDate;
                            txtMember.Text = m_cp.AccountHolderName;
                            this.m_payinfo.strcodeCP = strComCode;
                            this.m_payinfo.strcpname = this.txtCardIssuer.Text.Trim();
                            lblMessage.Text = "Card Swipe Success";
                        }
                        else
                        {
                            txtCardNO.Text = "";
                            txtCardIssuer.Text = "";
                            txtExpDate.Text = "";
                            txtMember.Text = "";
                            lblMessage.Text = "Card Read Error";
                            m_swipe = false;
                        }
                    }
                }
                else if (m_tuse.btrack1 && !m_tuse.btrack2)
                {
                    bool blnPass = false;
                    if (this.txtCardNO.Text.IndexOf(m_cp.Track1ES) > 0)
                    {
                        blnPass = true;
                    }

                    if (blnPass)
                    {
                        m_cp.PAN = "";
                        if (m_cp.ParseTrack1(this.txtCardNO.Text) == 1)
                        {
                            m_swipe = true;
                            txtCardNO.Text = AddInImp.CardParserISO7813.MaskCardNo(m_cp.PAN);

                            txtCardIssuer.Text = m_cp.numtocomp(m_cp.PAN, ref strComCode);
                            txtExpDate.Text = m_cp.ExpDate;
                            txtMember.Text = m_cp.AccountHolderName;
                            this.m_payinfo.strcodeCP = strComCode;
                            this.m_payinfo.strcpname = this.txtCardIssuer.Text.Trim();
                            lblMessage.Text = "Card Swipe Success";
                        }
                        else
                        {
                            txtCardNO.Text = "";
                            txtCardIssuer.Text = "";
                            txtExpDate.Text = "";
                            txtMember.Text = "";
                            lblMessage.Text = "Card Read Error";
                            m_swipe = false;
                        }
                    }
                }
                else if (!m_tuse.btrack1 && m_tuse.btrack2)
                {
                    bool blnPass = false;
                    if (this.txtCardNO.Text.IndexOf(m_cp.Track2ES) > 0)
                    {
                        blnPass = true;
                    }

                    if (blnPass)
                    {
                        m_cp.PAN = "";
                        if (m_cp.ParseTrack2(this.txtCardNO.Text) == 2)
                        {
                            m_swipe = true;
                            txtCardNO.Text = AddInImp.CardParserISO7813.MaskCardNo(m_cp.PAN);

                            txtCardIssuer.Text = m_cp.numtocomp(m_cp.PAN, ref strComCode);
                            txtExpDate.Text = m_cp.ExpDate;
                            txtMember.Text = m_cp.AccountHolderName;
                            this.m_payinfo.strcodeCP = strComCode;
                            this.m_payinfo.strcpname = this.txtCardIssuer.Text.Trim();
                            lblMessage.Text = "Card Swipe Success";
                        }
                        else
                        {
                            txtCardNO.Text = "";
                            txtCardIssuer.Text = "";
                            txtExpDate.Text = "";
                            txtMember.Text = "";
                            lblMessage.Text = "Card Read Error";
                            m_swipe = false;
                        }
                    }
                }
                else
                {
                    // Same track 2 to PAN cross-check as in the form-level handler, applied when
                    // no track is in use.
                    if (m_cp.Track2.Replace(m_cp.Track2SS, "").Replace(m_cp.Track2ES, "").Split(m_cp.Track2FS.ToCharArray())[0] != m_cp.PAN)
                    {
                        this.txtCardNO.Text = "";
                        this.txtCardIssuer.Text = "";
                        this.txtExpDate.Text = "";
                        this.txtMember.Text = "";
                        lblMessage.Text = "Card Read Error";
                        m_swipe = false;
                    }
                }

            }
            catch (Exception ex)
            {
                // Parse exceptions here are shown in a message box and leave the fields as they
                // are.
                MessageBox.Show(ex.ToString());
            }
        }

        /// <summary>
        /// Classifies a card number by prefix and length; for example, a 16-digit number starting
        /// with 4 gives Visa. A number starting with 34 or 37 that is not 15 digits long returns
        /// Unknown, because the chain stops at that branch. Prefix 38 other than 389 gives Diners
        /// club, and 389 gives Carte Blanche.
        /// </summary>
        private string GetCardType(string cardno)
        {
            if (cardno.StartsWith("4") && cardno.Length == 16)
            {
                return "Visa";
            }
            else if (cardno.StartsWith("5") && cardno.Length == 16)
            {
                return "Master";
            }
            else if (cardno.StartsWith("37") || cardno.StartsWith("34"))
            {
                if (cardno.Length == 15)
                {
                    return "American Express";
                }
            }
            else if (cardno.StartsWith("6011") && cardno.Length == 16)
            {
                return "Discover";
            }
            else if (cardno.StartsWith("30") || cardno.StartsWith("36") ||
                (cardno.StartsWith("38") && !cardno.StartsWith("389")))
            {
                return "Diners club";
            }
            else if (cardno.StartsWith("389"))
            {
                return "Carte Blanche";
            }
            else if (cardno.StartsWith("18") || cardno.StartsWith("21"))
            {
                return "JCB";
            }
            return "Unknown";
        }
    }
}
