/*
 * A text box whose key filtering and display format follow the chosen PMask value. Most masks
 * admit only digits, Backspace and Enter. On every text change, the Decimal mask and seven keyed
 * numeric masks strip separators and redraw the digits. The keyed masks use a format, maximum
 * length and decimal count that clsConfig.getformat supplies for a per-mask key. setvalue writes a
 * number in that same format, and leaving the box checks DateOnly text as an eight-digit year,
 * month and day string.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace ZENMETOR.Util
{
	public class POSMaskEdit : POSTextBox
	{
		public enum PMask
		{
			None,
			DateOnly,
			Time,
			Decimal,
			Alphabet,
			Number,
			QTY,
			PRICE,
			AMT,
			TAX,
			POINT,
			ETC,
			WQTY,
			DATETIME,
			DATE,
			TIME,
			TEXT,
			POSWQTY
		}

		/// <summary>
		/// Every handler here switches on this value; a mask with no case in a switch falls through
		/// with no effect.
		/// </summary>
		private PMask m_mask;
		private System.DateTime dt;
		private double m_double;
		/// <summary>
		/// Fixes the DateOnly layout: the text must be exactly 8 characters, with year, month and
		/// day cut at the positions of YYYY, MM and DD (0, 4 and 6).
		/// </summary>
		private string strdateformat="YYYYMMDD";
		/// <summary>
		/// Backs FORMATSTRING, but getformat overwrites it on every reformat or setvalue for a
		/// keyed mask, so a value set through the property lasts only until then.
		/// </summary>
		private string M_strformatstring;
		/// <summary>
		/// Hides the base NoEnter: setting it through a POSMaskEdit reference changes this field,
		/// read by this class's key handler, while the base handler reads its own field.
		/// </summary>
		private bool m_noenter;
		/// <summary>
		/// Filled by getformat; txtmaxlength becomes MaxLength and float_digit is the count of
		/// implied decimal places in the typed digits.
		/// </summary>
		private int txtmaxlength,float_digit;
		private string strprocess,m_text;
		private System.Windows.Forms.ErrorProvider errMsg;
		private System.ComponentModel.IContainer components;

		public POSMaskEdit()
		{
			InitializeComponent();
		}

		[System.ComponentModel.Category("POSProperty"),System.ComponentModel.Description("Type Of Mask Type")]
			public PMask Masked
		{
			get 
			{
				return m_mask;
			}
			set
			{
				// Clearing the text raises TextChanged under the new mask, so no text formatted
				// for the old mask stays.
				m_mask = value;
				this.Text="";
			}
		}

		[System.ComponentModel.Category("POSProperty"),System.ComponentModel.Description("Type Conv String")]
			public string FORMATSTRING
		{
			get 
			{
				return M_strformatstring;
			}
			set
			{
				M_strformatstring = value;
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
				m_noenter = value;
			}
		}

		/// <summary>
		/// Also runs on the Text assignments made by this handler and by setvalue, so each format
		/// must give the same text when it reads its own output again.
		/// </summary>
		private void MaskEdit_TextChanged(object sender, System.EventArgs e)
		{
			POSMaskEdit p = (POSMaskEdit) sender;
			switch(m_mask)
			{
				// All digits count as thousandths: "1.234" plus a typed 5 is "1.2345", stripped to
				// "12345", divided by 1000 to 12.345 and shown as "12.345".
				case PMask.Decimal:
					try
					{
						string ss = p.Text;
						ss = ss.Replace(",","");
						ss = ss.Replace(".", "");
						if(!string.IsNullOrEmpty(clsConfig.codevals("CN100",2)))
							ss = ss.Replace(clsConfig.codevals("CN100",2),"");
						// Text that still fails to convert, such as an empty box, throws here and
						// is left as typed by the empty catch.
						double temp = Convert.ToDouble(ss)/1000;
						p.Text =temp.ToString("N3");
					}
					catch
					{
					}
					// Assigning Text moves the caret to the start, so it is put back at the end
					// for further typing.
					p.Select(p.Text.Length, 0);
					break;
					
				case PMask.QTY:
				case PMask.PRICE:
				case PMask.AMT:
				case PMask.POINT:
				case PMask.ETC:
				case PMask.WQTY:
				case PMask.POSWQTY:
					applyformat(m_mask);
					break;
				case PMask.DateOnly:
				case PMask.Time:
				case PMask.Alphabet:		
				case PMask.None:
				case PMask.Number:
				case PMask.TAX:		
				case PMask.DATETIME:		
				case PMask.DATE:		
				case PMask.TIME:		
				case PMask.TEXT:		
					break;


			}
		}

		/// <summary>
		/// Reloads the format for _key, strips separators and configured symbols, reads the
		/// remaining digits as a whole number and scales it by float_digit: with float_digit 2,
		/// "1,234" becomes 1234, then 12.34, then is written with M_strformatstring.
		/// </summary>
		private void applyformat(string _key)
		{
			clsConfig.getformat(_key, ref M_strformatstring, ref txtmaxlength, ref float_digit, ref strprocess);
			this.MaxLength=txtmaxlength;
			m_text = this.Text.Trim();
			m_text = m_text.Replace(",","").Replace(".","");
			if(!string.IsNullOrEmpty(clsConfig.codevals("CN100",2)))
				m_text = m_text.Replace(clsConfig.codevals("CN100",2),"");		//WON
			if(!string.IsNullOrEmpty(clsConfig.codeval(clsConfig.codevals("CF118",5))))
				m_text = m_text.Replace(clsConfig.codeval(clsConfig.codevals("CF118",5)),"");

			double temp;
			// Empty or non-numeric text keeps its content, though the caret still moves to the
			// end.
			if(m_text !="" && double.TryParse(m_text, out temp))
			{
				temp = temp*(Math.Pow(0.1,float_digit));
				this.Text = string.Format("{0:"+M_strformatstring+ "}",temp);
			}
			this.Select(this.Text.Length, 0);
		}

		private void applyformat(PMask p)
		{
			switch(p)
			{
				case PMask.QTY:
					applyformat("100");
					break;
				case PMask.PRICE:
					applyformat("101");
					break;
				case PMask.AMT:
					applyformat("102");
					break;
				case PMask.POINT:
					applyformat("104");
					break;
				case PMask.ETC:
					applyformat("106");
					break;
				case PMask.WQTY:
					applyformat("107");
					break;
				case PMask.POSWQTY:
					applyformat("202");
					break;
				case PMask.TAX:
				case PMask.DATETIME:		
				case PMask.DATE:		
				case PMask.TIME:		
				case PMask.TEXT:		
					break;
			}
		}

		private void applyformatval(PMask p)
		{
		}

		/// <summary>
		/// Formats _val without scaling by float_digit; the assignment then fires TextChanged,
		/// whose reformat reparses this output, so a value round-trips only when the format shows
		/// float_digit decimals: 12.34 shown as "12.34" strips to 1234 and scales back to 12.34.
		/// Unlisted masks such as Decimal store m_double but leave Text as it is.
		/// </summary>
		public void setvalue(double _val)
		{
			m_double = _val;
			switch(m_mask)
			{
				case PMask.QTY:
					clsConfig.getformat("100", ref M_strformatstring, ref txtmaxlength, ref float_digit, ref strprocess);
					this.Text = string.Format("{0:"+M_strformatstring + "}",m_double);
					break;
				case PMask.PRICE:
					clsConfig.getformat("101", ref M_strformatstring, ref txtmaxlength, ref float_digit, ref strprocess);
					this.Text = string.Format("{0:"+M_strformatstring+ "}",m_double);
					break;
				case PMask.AMT:
					clsConfig.getformat("102", ref M_strformatstring, ref txtmaxlength, ref float_digit, ref strprocess);
					this.Text = string.Format("{0:"+M_strformatstring+ "}",m_double);
					break;
				case PMask.POINT:
					clsConfig.getformat("104", ref M_strformatstring, ref txtmaxlength, ref float_digit, ref strprocess);
					this.Text = string.Format("{0:"+M_strformatstring+ "}",m_double);
					break;
				case PMask.ETC:
					clsConfig.getformat("106", ref M_strformatstring, ref txtmaxlength, ref float_digit, ref strprocess);
					this.Text = string.Format("{0:"+M_strformatstring+ "}",m_double);
					break;
				case PMask.WQTY:
					clsConfig.getformat("107", ref M_strformatstring, ref txtmaxlength, ref float_digit, ref strprocess);
					this.Text = string.Format("{0:"+M_strformatstring+ "}",m_double);
					break;
				case PMask.POSWQTY:
					clsConfig.getformat("202", ref M_strformatstring, ref txtmaxlength, ref float_digit, ref strprocess);
					this.Text = string.Format("{0:"+M_strformatstring+ "}",m_double);
					break;
				case PMask.TAX:
				case PMask.DATETIME:		
				case PMask.DATE:		
				case PMask.TIME:		
				case PMask.TEXT:		
					break;
			}
		}
		public void setvalue(DateTime _dt)
		{
		}

		/// <summary>
		/// Setting Handled discards the character; the NoEnter check runs first and no case resets
		/// Handled, so Enter stays blocked even where the mask allows it.
		/// </summary>
		private void MaskEdit_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			POSMaskEdit p = (POSMaskEdit)sender;
			if(m_noenter==true && e.KeyChar==(char)13)
				e.Handled = true;

			switch(m_mask)
			{
				// Character 8 is Backspace and 13 is Enter; the decimal point and minus sign are
				// blocked too, so fractions in the formatted masks come from the implied places
				// added on reformat.
				case PMask.Decimal:
					if(!(char.IsDigit(e.KeyChar)||e.KeyChar == (char)8 || e.KeyChar ==(char)13 ) ) 
						e.Handled = true;
					break;
				case PMask.DateOnly:
					if(!(char.IsDigit(e.KeyChar)||e.KeyChar == (char)8 || e.KeyChar ==(char)13 ) )
						e.Handled = true;
					break;
					
				case PMask.Time:
					if(!(char.IsDigit(e.KeyChar)||e.KeyChar == (char)8 || e.KeyChar ==(char)13 ) ) 
						e.Handled = true;
					break;
		
				case PMask.Alphabet:
					if(!((e.KeyChar >='A' && e.KeyChar <= 'Z') ||
						(e.KeyChar >='a' && e.KeyChar <='z')||
						e.KeyChar ==(char)8 || e.KeyChar ==(char)13))
						e.Handled = true;
					break;

				case PMask.None:
					break;
		
				case PMask.Number:
					if(!(char.IsDigit(e.KeyChar)||e.KeyChar == (char)8 || e.KeyChar ==(char)13 ) ) 
						e.Handled = true;
					break;
		
				case PMask.QTY:
					if(!(char.IsDigit(e.KeyChar)||e.KeyChar == (char)8 || e.KeyChar ==(char)13 ) ) 
						e.Handled = true;
					break;

				case PMask.PRICE:
					if(!(char.IsDigit(e.KeyChar)||e.KeyChar == (char)8 || e.KeyChar ==(char)13 ) ) 
						e.Handled = true;
					break;

				case PMask.AMT:
					if(!(char.IsDigit(e.KeyChar)||e.KeyChar == (char)8 || e.KeyChar ==(char)13 ) ) 
						e.Handled = true;
					break;
		
				case PMask.TAX:
					if(!(char.IsDigit(e.KeyChar)||e.KeyChar == (char)8 || e.KeyChar ==(char)13 ) ) 
						e.Handled = true;
					break;
		
				case PMask.POINT:
					if(!(char.IsDigit(e.KeyChar)||e.KeyChar == (char)8 || e.KeyChar ==(char)13 ) ) 
						e.Handled = true;
					break;
		
				case PMask.DATE:
					if(!(char.IsDigit(e.KeyChar)||e.KeyChar == (char)8 || e.KeyChar ==(char)13 ) ) 
						e.Handled = true;
					break;
		
				case PMask.ETC:
					if(!(char.IsDigit(e.KeyChar)||e.KeyChar == (char)8 || e.KeyChar ==(char)13 ) ) 
						e.Handled = true;
					break;
		
				case PMask.WQTY:
					if(!(char.IsDigit(e.KeyChar)||e.KeyChar == (char)8 || e.KeyChar ==(char)13 ) ) 
						e.Handled = true;
					break;
		
				case PMask.TIME:
					if(!(char.IsDigit(e.KeyChar)||e.KeyChar == (char)8 || e.KeyChar ==(char)13 ) ) 
						e.Handled = true;
					break;
		
				case PMask.DATETIME:
					if(!(char.IsDigit(e.KeyChar)||e.KeyChar == (char)8 || e.KeyChar ==(char)13 ) ) 
						e.Handled = true;
					break;
		
				case PMask.POSWQTY:
					if(!(char.IsDigit(e.KeyChar)||e.KeyChar == (char)8 || e.KeyChar ==(char)13 ) ) 
						e.Handled = true;
					break;

				case PMask.TEXT:
					break;
			}
		}

		/// <summary>
		/// Only DateOnly is checked; errors appear through the ErrorProvider icon and neither keep
		/// focus nor change the text.
		/// </summary>
		private void MaskEdit_Leave(object sender, System.EventArgs e)
		{
			if(m_mask == PMask.DateOnly)
			{
				if(this.Text.Length != strdateformat.Length)
					errMsg.SetError(this,"Format Missing");
				else
				{
					int iY, iM, iD;
					bool ret = false;

					string stry = Text.Substring(strdateformat.IndexOf("YYYY"), 4);
					string strm = Text.Substring(strdateformat.IndexOf("MM"), 2);
					string strd = Text.Substring(strdateformat.IndexOf("DD"), 2);
					ret = int.TryParse(stry, out iY);
					ret = int.TryParse(strm, out iM);
					ret = int.TryParse(strd, out iD);
					
					if(!ret)
						errMsg.SetError(this, "Format Missing");

					// The DateTime constructor rejects out-of-range parts, so a month of 13 ends
					// in "Not Valid Date"; success stores the date in dt and clears any earlier
					// error.
					try
					{
						dt = new DateTime(iY, iM, iD);
						errMsg.Clear();
					}
					catch
					{
						errMsg.SetError(this,"Not Valid Date");
					}
				}

			}
		}

		private void ApplyFormat()
		{
			switch(m_mask)
			{
			}
		}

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
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.errMsg = new System.Windows.Forms.ErrorProvider(this.components);
			((System.ComponentModel.ISupportInitialize)(this.errMsg)).BeginInit();
			this.SuspendLayout();
			// 
			// MaskEdit
			// 
			this.TextChanged += new System.EventHandler(this.MaskEdit_TextChanged);
			this.Leave += new System.EventHandler(this.MaskEdit_Leave);
			this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.MaskEdit_KeyPress);
			((System.ComponentModel.ISupportInitialize)(this.errMsg)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
	}



}
