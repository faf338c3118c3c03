using System.Windows.Forms;

namespace UChargePaymentAddIn.Controls
{
	/// <summary>
	/// Despite the name, this control only hosts one borderless TextBox docked to fill it; the
	/// rounded frame must come from whatever paints around it.
	/// </summary>
	public class RoundedTextBox : UserControl
	{
		private System.ComponentModel.IContainer components = null;

		public RoundedTextBox()
		{
			InitializeComponent();
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			// The base call runs even when disposing is false, so the underlying window handle is
			// still released on finalization.
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.textBox1 = new System.Windows.Forms.TextBox();
			this.SuspendLayout();
			// 
			// textBox1
			// 
			this.textBox1.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.textBox1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.textBox1.Location = new System.Drawing.Point(0, 0);
			this.textBox1.Name = "textBox1";
			this.textBox1.Size = new System.Drawing.Size(363, 13);
			this.textBox1.TabIndex = 0;
			// 
			// RoundedTextBox
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.textBox1);
			this.Name = "RoundedTextBox";
			this.Size = new System.Drawing.Size(363, 68);
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		private TextBox textBox1;
	}
}
