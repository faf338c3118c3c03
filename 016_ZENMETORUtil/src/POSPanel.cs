using System.ComponentModel;
using System.Windows.Forms;


namespace ZENMETOR.Util
{
	/// <summary>
	/// Panel that paints only itself, with every paint done in WM_PAINT into an off-screen buffer,
	/// so redraws do not flicker.
	/// </summary>
	public class POSPanel : System.Windows.Forms.Panel
	{
		private System.ComponentModel.IContainer components;

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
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

		public POSPanel()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			//PAINT COLOR NICE
			SetStyle(ControlStyles.UserPaint | 
				ControlStyles.AllPaintingInWmPaint|
				ControlStyles.OptimizedDoubleBuffer,true);

			// The style flags only take effect once UpdateStyles applies them to the window
			// handle.
			UpdateStyles();
		}
	}
}
