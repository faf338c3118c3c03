/*
 * A text box that highlights itself and selects all its text when it gains focus, selects all
 * again on its first click, and can swallow the Enter key.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

namespace ZENMETOR.Util
{
	public class POSTextBox : System.Windows.Forms.TextBox
	{
		private System.ComponentModel.IContainer components;
		private System.Drawing.Color oldcolor;
		private bool m_noenter, m_alreadysel;
		private string m_strcode="";
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// POSTextBox
			// 
			this.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Validated += new System.EventHandler(this.POSTextBox_Validated);
			this.Click += new System.EventHandler(this.POSTextBox_Click);
			this.Leave += new System.EventHandler(this.TextBox_Leave);
			this.Enter += new System.EventHandler(this.TextBox_Enter);
			this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.MaskEdit_KeyPress);
			this.ResumeLayout(false);

		}
		#endregion

		public POSTextBox()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			SetStyle(ControlStyles.AllPaintingInWmPaint|ControlStyles.OptimizedDoubleBuffer,true);
			UpdateStyles();
		}


		private void TextBox_Enter(object sender, System.EventArgs e)
		{
			// Read-only boxes keep their color and selection on entry.
			if(this.ReadOnly==false)
			{
				oldcolor = this.BackColor;
				this.BackColor = System.Drawing.Color.FromArgb(255,192,128);
				this.SelectAll();
			}
		}

		[System.ComponentModel.Category("POSProperty"),System.ComponentModel.Description("HELP Base Code")]
			public string BASDCODE
		{
			get 
			{
				return m_strcode;
			}
			set
			{
				m_strcode = value;
			}
		}

		[System.ComponentModel.Description("NoEnter"),System.ComponentModel.Category("POSProperty")]
		public bool NoEnter
		{
			get 
			{
				return m_noenter;
			}
			set
			{
				this.m_noenter = value;
			}
		}

		/// <summary>
		/// Leave and Validated both set White rather than oldcolor, so an editable box ends white
		/// whatever its color before focus.
		/// </summary>
		private void TextBox_Leave(object sender, System.EventArgs e)
		{
			if(this.ReadOnly==false)
				this.BackColor = System.Drawing.Color.White;
		}

		private void POSTextBox_Validated(object sender, System.EventArgs e)
		{
			if(this.ReadOnly==false)
				this.BackColor = System.Drawing.Color.White;
		}

		private void POSTextBox_Click(object sender, System.EventArgs e)
		{
			// m_alreadysel is set on the first click and never cleared, so only that click selects
			// all; later clicks place the caret as usual.
			if(m_alreadysel == false)
				this.SelectAll();
			m_alreadysel = true;
		
		}

		/// <summary>
		/// Character 13 is Enter; marking it handled keeps the TextBox from processing it while
		/// NoEnter is set.
		/// </summary>
		private void MaskEdit_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			POSTextBox p = (POSTextBox)sender;

			if(m_noenter==true && e.KeyChar==(char)13)
				e.Handled = true;
		}
	}

}
