/*
 * Provides a Windows Forms test window with a read-only tender amount box, plus card number,
 * expiry and track 2 boxes and two buttons. The ParseTrack2 button runs CardParserISO7813 over the
 * track box and, when parsing succeeds, fills the other boxes from the parsed result.
 */
namespace UChargePaymentAddIn
{
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;

    using Jalvania.AddIn.Tender.CreditCard;

    using UChargePaymentAddIn.AddInImp;

    public class UserInputForm : Form
    {
        /// <summary>
        /// One parser is reused across clicks, which is why button2_Click clears it before each
        /// parse.
        /// </summary>
        private CardParserISO7813 parser = new CardParserISO7813();
        private IContainer components = null;
        private Button button1;
        private TextBox txtAmount;
        private Label label1;
        private Label label2;
        private TextBox txtCardNumber;
        private Label label3;
        private TextBox txtExpDate;
        private Label label4;
        private TextBox txtTrack2;
        private Button button2;

        public UserInputForm()
        {
            InitializeComponent();
        }

        public ICCResponse Response { get; private set; }

        /// <summary>
        /// Returns 0 when the text does not parse as a decimal; the user cannot type into this box,
        /// so callers supply the amount through the setter.
        /// </summary>
        public decimal TenderedAmount
        {
            get
            {
                decimal p = new decimal(0);
                if (decimal.TryParse(this.txtAmount.Text, out p))
                {
                    return p;
                }
                return p;
            }
            set
            {
                this.txtAmount.Text = value.ToString();
            }
        }

        public string CardData
        {
            get
            {
                return this.txtCardNumber.Text;
            }
            set
            {
                this.txtCardNumber.Text = value;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.button1 = new System.Windows.Forms.Button();
            this.txtAmount = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.txtCardNumber = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.txtExpDate = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.txtTrack2 = new System.Windows.Forms.TextBox();
            this.button2 = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(351, 367);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(346, 91);
            this.button1.TabIndex = 0;
            this.button1.Text = "Authorize";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // txtAmount
            // 
            this.txtAmount.Location = new System.Drawing.Point(123, 75);
            this.txtAmount.Name = "txtAmount";
            this.txtAmount.ReadOnly = true;
            this.txtAmount.Size = new System.Drawing.Size(347, 20);
            this.txtAmount.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(11, 78);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(80, 13);
            this.label1.TabIndex = 2;
            this.label1.Text = "Tender Amount";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(11, 116);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(66, 13);
            this.label2.TabIndex = 4;
            this.label2.Text = "CardNumber";
            // 
            // txtCardNumber
            // 
            this.txtCardNumber.Location = new System.Drawing.Point(123, 113);
            this.txtCardNumber.Name = "txtCardNumber";
            this.txtCardNumber.Size = new System.Drawing.Size(347, 20);
            this.txtCardNumber.TabIndex = 3;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(11, 142);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(51, 13);
            this.label3.TabIndex = 6;
            this.label3.Text = "Exp Date";
            // 
            // txtExpDate
            // 
            this.txtExpDate.Location = new System.Drawing.Point(123, 139);
            this.txtExpDate.Name = "txtExpDate";
            this.txtExpDate.Size = new System.Drawing.Size(347, 20);
            this.txtExpDate.TabIndex = 5;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(11, 168);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(67, 13);
            this.label4.TabIndex = 8;
            this.label4.Text = "Track2 Data";
            // 
            // txtTrack2
            // 
            this.txtTrack2.Location = new System.Drawing.Point(123, 165);
            this.txtTrack2.Name = "txtTrack2";
            this.txtTrack2.Size = new System.Drawing.Size(347, 20);
            this.txtTrack2.TabIndex = 7;
            // 
            // button2
            // 
            this.button2.Location = new System.Drawing.Point(491, 154);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(96, 40);
            this.button2.TabIndex = 9;
            this.button2.Text = "ParseTrack2";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // UserInputForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(709, 470);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.txtTrack2);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.txtExpDate);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.txtCardNumber);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txtAmount);
            this.Controls.Add(this.button1);
            this.Name = "UserInputForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Test Form";
            this.Load += new System.EventHandler(this.Form1_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private void Form1_Load(object sender, EventArgs e)
        {
        }

        private void button1_Click(object sender, EventArgs e)
        {
        }

        private void button2_Click(object sender, EventArgs e)
        {
            this.parser.Clear();
            // The boxes change only when ParseAllTracks returns a positive count, and otherwise
            // keep what was typed; on success the track box is replaced with the parsed track 2.
            if (this.parser.ParseAllTracks(this.txtTrack2.Text) > 0)
            {
                this.txtTrack2.Text = parser.Track2;
                this.txtExpDate.Text = parser.ExpDate;
                this.txtCardNumber.Text = parser.PAN;
            }
        }

    }
}
