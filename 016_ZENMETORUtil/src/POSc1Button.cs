/*
 * A ComponentOne button that can show a pressed image. When IMGLOCK is false, MouseDown swaps the
 * background to CImage, and MouseUp puts back the image saved at MouseDown.
 */
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;


namespace ZENMETOR.Util
{
	/// <summary>
	/// Summary description for POSButton.
	/// </summary>
	public class POSc1Button : C1.Win.C1Input.C1Button
	{
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Holds any caller data; nothing in this class reads it.
		/// </summary>
		private object m_TagEx;

		private Image m_image,m_orgback;
		/// <summary>
		/// Starts true, so the image swap stays off until IMGLOCK is cleared.
		/// </summary>
		private bool m_imglock = true;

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
			components = new System.ComponentModel.Container();
		}
		#endregion

		public POSc1Button()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			//PAINT COLOR NICE
			SetStyle( ControlStyles.AllPaintingInWmPaint|
				ControlStyles.OptimizedDoubleBuffer,true);

			UpdateStyles();
			// Style and font set here are only defaults; designer code of a containing form runs
			// after construction and can replace them.
			VisualStyle = C1.Win.C1Input.VisualStyle.Office2007Blue;
			this.Font=new System.Drawing.Font("Arial",9);
			this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.POSButton_MouseDown);
			this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.POSButton_MouseUp);
		}
			
		[System.ComponentModel.Description("Tag Extension")]
			[System.ComponentModel.Category("POSProperty")]
			public object TagEx
		{
			get 
			{
				return m_TagEx;
			}
			set
			{
				m_TagEx = value;
			}
		}
		[System.ComponentModel.Description("Tag Extension")]
			[System.ComponentModel.Category("POSProperty")]
			public bool IMGLOCK
		{
			get 
			{
				return m_imglock;
			}
			set
			{
				m_imglock=value;
			}
		}

		[System.ComponentModel.Description("Clicked Image")]
			[System.ComponentModel.Category("POSProperty")]
			public Image CImage
		{
			get 
			{
				return m_image;
			}
			set
			{
				m_image = value;
			}
		}

		private void POSButton_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// The background is saved on each press, so MouseUp restores it correctly only if
			// IMGLOCK does not change between the two events; a null CImage leaves the pressed
			// button with no background image.
			if(m_imglock==false)
			{
				m_orgback = this.BackgroundImage;
				this.BackgroundImage=m_image;
			}
		}

		private void POSButton_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if(m_imglock==false)
				this.BackgroundImage=m_orgback;
		}

	}
}
