namespace ZENMETOR.Util
{
	public class F_BAS_WAIT : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label lbTitle;
		private System.Windows.Forms.Label lbTime;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components;
		int To;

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
		
		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(F_BAS_WAIT));
			this.lbTitle = new System.Windows.Forms.Label();
			this.lbTime = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// lbTitle
			// 
			this.lbTitle.BackColor = System.Drawing.Color.Transparent;
			this.lbTitle.Font = new System.Drawing.Font("Arial", 27.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lbTitle.Location = new System.Drawing.Point(0, 207);
			this.lbTitle.Name = "lbTitle";
			this.lbTitle.Size = new System.Drawing.Size(600, 57);
			this.lbTitle.TabIndex = 4;
			this.lbTitle.Text = "PLEASE WAIT";
			this.lbTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lbTime
			// 
			this.lbTime.BackColor = System.Drawing.Color.Transparent;
			this.lbTime.Font = new System.Drawing.Font("Arial", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lbTime.Location = new System.Drawing.Point(0, 264);
			this.lbTime.Name = "lbTime";
			this.lbTime.Size = new System.Drawing.Size(600, 50);
			this.lbTime.TabIndex = 5;
			this.lbTime.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// F_BAS_WAIT
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.White;
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.ClientSize = new System.Drawing.Size(600, 323);
			this.ControlBox = false;
			this.Controls.Add(this.lbTime);
			this.Controls.Add(this.lbTitle);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "F_BAS_WAIT";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.ResumeLayout(false);
		}
		#endregion

		public F_BAS_WAIT()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			t.Tick += new System.EventHandler(t_Tick);
			t.Interval=1000;
			t.Stop();
			lbTime.Visible=false;
		}

		System.Windows.Forms.Timer t = new System.Windows.Forms.Timer();

		private void t_Tick(object sender, System.EventArgs e)
		{
			if(To <= 0)
			{
				lbTime.Visible=false;
				return;
			}
			To--;
			lbTime.Text=To.ToString();
			System.Windows.Forms.Application.DoEvents();
		}

		public void FN_Show()
		{
			lbTitle.Text = "PLEASE WAIT";
			lbTitle.Font = new System.Drawing.Font("Arial",27.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			if(System.IO.File.Exists(System.Windows.Forms.Application.StartupPath +"\\image\\logo\\splash_bg.png"))
                this.BackgroundImage = new System.Drawing.Bitmap (System.Windows.Forms.Application.StartupPath +"\\image\\logo\\splash_bg.png");
			this.Show();
			this.Activate();
			System.Windows.Forms.Application.DoEvents();
		}
		public void FN_Show(int Timeout)
		{
			To = Timeout;
			lbTitle.Text = "PLEASE WAIT";
			lbTitle.Font = new System.Drawing.Font("Arial",27.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			if(System.IO.File.Exists(System.Windows.Forms.Application.StartupPath +"\\image\\logo\\splash_bg.png"))
				this.BackgroundImage = new System.Drawing.Bitmap (System.Windows.Forms.Application.StartupPath +"\\image\\logo\\splash_bg.png");
			this.Show();
			t.Start();
			t_Tick(null,null);
			this.Activate();
			System.Windows.Forms.Application.DoEvents();
			lbTime.Visible=true;
			System.Windows.Forms.Application.DoEvents();
		}
		public void FN_Show(string Title)
		{
			lbTitle.Text = Title;
			lbTitle.Font = new System.Drawing.Font("Arial",27.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			if(System.IO.File.Exists(System.Windows.Forms.Application.StartupPath +"\\image\\logo\\splash_bg.png"))
                this.BackgroundImage = new System.Drawing.Bitmap (System.Windows.Forms.Application.StartupPath +"\\image\\logo\\splash_bg.png");
			this.Show();
			this.Activate();
			System.Windows.Forms.Application.DoEvents();
		}
		public void FN_Show(string Title,System.Drawing.Font f)
		{
			lbTitle.Text = Title;
			lbTitle.Font = f;
			if(System.IO.File.Exists(System.Windows.Forms.Application.StartupPath +"\\image\\logo\\splash_bg.png"))
                this.BackgroundImage = new System.Drawing.Bitmap (System.Windows.Forms.Application.StartupPath +"\\image\\logo\\splash_bg.png");
			this.Show();
			this.Activate();
			System.Windows.Forms.Application.DoEvents();
		}
		public void FN_Close()
		{
			t.Stop();
			lbTime.Visible=false;
			this.Hide();
		}

		private void F_BAS_WAIT_Load(object sender, System.EventArgs e)
		{
			if(System.IO.File.Exists(System.Windows.Forms.Application.StartupPath +"\\image\\logo\\splash_bg.png"))
				this.BackgroundImage= new System.Drawing.Bitmap (System.Windows.Forms.Application.StartupPath +"\\image\\logo\\splash_bg.png");
		}
	}
}
