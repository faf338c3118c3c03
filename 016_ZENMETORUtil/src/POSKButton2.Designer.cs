namespace ZENMETOR.Util
{
    partial class POSKButton2
    {
        #region "필드(Field)"

        private int m_intTextGap = 0;
        private object m_objDataTag = null;
        private bool m_bUsedCheck = false;
        private bool m_bChecked = false;
        private System.Drawing.Image m_imgUnCheckedImage = null;
        private System.Drawing.Image m_imgCheckedImage = null;
        private System.Drawing.Point m_pntTextLocation = new System.Drawing.Point(10, 10);

        #region "이벤트(Event)"

        private POSKButton2EventHandler CheckedChangedEvent;

        private POSKButton2EventHandler ClickEvent;

        private POSKButton2EventHandler MouseUpEvent;

        private POSKButton2EventHandler MouseDownEvent;

        #endregion

        #endregion

        #region "속성(Property)"

        [System.ComponentModel.Category("POSProperty")]
        [System.ComponentModel.Description("버튼의 Checked 기능을 사용할지 여부를 결정한다.")]
        public bool UseChecked
        {
            get
            {
                return this.m_bUsedCheck;
            }
            set
            {
                this.m_bUsedCheck = value;
                if (value == false)
                {
                    this.Checked = false;
                }
                this.ChangeBackgroundImage();
            }
        }

        [System.ComponentModel.Category("POSProperty")]
        [System.ComponentModel.Description("Checked 속성을 지정한다.")]
        public bool Checked
        {
            get
            {
                return m_bChecked;
            }
            set
            {
                m_bChecked = value;
                this.ChangeBackgroundImage();
                this.OnCheckedChanged();
            }
        }

        [System.ComponentModel.Category("POSProperty")]
        [System.ComponentModel.Description("UnChecked 이미지를 설정한다. UsedChecked 속성이 False일 경우, 기본 Image가 된다.")]
        public System.Drawing.Image UnCheckedImage
        {
            get
            {
                return this.m_imgUnCheckedImage;
            }
            set
            {
                this.m_imgUnCheckedImage = value;
                this.ChangeBackgroundImage();
            }
        }

        [System.ComponentModel.Category("POSProperty")]
        [System.ComponentModel.Description("Checked 이미지를 설정한다. UsedChecked 속성이 true일 경우, Checked Image로 사용된다.")]
        public System.Drawing.Image CheckedImage
        {
            get
            {
                return this.m_imgCheckedImage;
            }
            set
            {
                this.m_imgCheckedImage = value;
                this.ChangeBackgroundImage();
            }
        }

        [System.ComponentModel.Category("POSProperty")]
        [System.ComponentModel.Description("DataTag를 지정한다.")]
        public object DataTag
        {
            get
            {
                return this.m_objDataTag;
            }
            set
            {
                this.m_objDataTag = value;
            }
        }

        [System.ComponentModel.Category("POSProperty")]
        [System.ComponentModel.Description("Image를 지정한다.")]
        public System.Drawing.Image Image
        {
            get
            {
                return this.picImage.BackgroundImage;
            }
            set
            {
                this.picImage.BackgroundImage = value;
            }
        }

        [System.ComponentModel.Category("POSProperty")]
        [System.ComponentModel.Description("ImageLayout를 지정한다.")]
        public System.Windows.Forms.ImageLayout ImageLayout
        {
            get
            {
                return this.picImage.BackgroundImageLayout;
            }
            set
            {
                this.picImage.BackgroundImageLayout = value;
            }
        }

        [System.ComponentModel.Category("POSProperty")]
        [System.ComponentModel.Description("BackgroundImageLayout를 지정한다.")]
        public override System.Windows.Forms.ImageLayout BackgroundImageLayout
        {
            get
            {
                return this.pnlMain.BackgroundImageLayout;
            }
            set
            {
                this.pnlMain.BackgroundImageLayout = value;
            }
        }

        [System.ComponentModel.Category("POSProperty")]
        [System.ComponentModel.Description("BackColor를 지정한다.")]
        public override System.Drawing.Color BackColor
        {
            get
            {
                return this.pnlMain.BackColor;
            }
            set
            {
                this.pnlMain.BackColor = value;
            }
        }

        [System.ComponentModel.Category("POSProperty")]
        [System.ComponentModel.Description("ImageBackColor를 지정한다.")]
        public System.Drawing.Color ImageBackColor
        {
            get
            {
                return this.picImage.BackColor;
            }
            set
            {
                this.picImage.BackColor = value;
            }
        }

        [System.ComponentModel.Category("POSProperty")]
        [System.ComponentModel.Description("Image Panel의 BackColor를 지정한다.")]
        public System.Drawing.Color ImagePanelBackColor
        {
            get
            {
                return this.pnlImage.BackColor;
            }
            set
            {
                this.pnlImage.BackColor = value;
            }
        }

        [System.ComponentModel.Category("POSProperty")]
        [System.ComponentModel.Description("Text Panel의 BackColor를 지정한다.")]
        public System.Drawing.Color TextPanelBackColor
        {
            get
            {
                return this.pnlText.BackColor;
            }
            set
            {
                this.pnlText.BackColor = value;
            }
        }

        [System.ComponentModel.Category("POSProperty")]
        [System.ComponentModel.Description("Text0의 BackColor를 지정한다.")]
        public System.Drawing.Color Text0BackColor
        {
            get
            {
                return this.lblText0.BackColor;
            }
            set
            {
                this.lblText0.BackColor = value;
            }
        }

        [System.ComponentModel.Category("POSProperty")]
        [System.ComponentModel.Description("Text0의 Font를 지정한다.")]
        public System.Drawing.Font Text0Font
        {
            get
            {
                return this.lblText0.Font;
            }
            set
            {
                this.lblText0.Font = value;
            }
        }

        [System.ComponentModel.Category("POSProperty")]
        [System.ComponentModel.Description("Text0의 ForeColor를 지정한다.")]
        public System.Drawing.Color Text0ForeColor
        {
            get
            {
                return this.lblText0.ForeColor;
            }
            set
            {
                this.lblText0.ForeColor = value;
            }
        }

        [System.ComponentModel.Category("POSProperty")]
        [System.ComponentModel.Description("Text1의 BackColor를 지정한다.")]
        public System.Drawing.Color Text1BackColor
        {
            get
            {
                return this.lblText1.BackColor;
            }
            set
            {
                this.lblText1.BackColor = value;
            }
        }

        [System.ComponentModel.Category("POSProperty")]
        [System.ComponentModel.Description("Text1의 Font를 지정한다.")]
        public System.Drawing.Font Text1Font
        {
            get
            {
                return this.lblText1.Font;
            }
            set
            {
                this.lblText1.Font = value;
            }
        }

        [System.ComponentModel.Category("POSProperty")]
        [System.ComponentModel.Description("Text1의 ForeColor를 지정한다.")]
        public System.Drawing.Color Text1ForeColor
        {
            get
            {
                return this.lblText1.ForeColor;
            }
            set
            {
                this.lblText1.ForeColor = value;
            }
        }

        [System.ComponentModel.Category("POSProperty")]
        [System.ComponentModel.Description("Image Panel 사용 여부를 지정한다.")]
        public bool UseImage
        {
            get
            {
                return this.pnlImage.Visible;
            }
            set
            {
                this.pnlImage.Visible = value;
                this.SetControlSize();
            }
        }

        [System.ComponentModel.Category("POSProperty")]
        [System.ComponentModel.Description("Text Panel 사용 여부를 지정한다.")]
        public bool UseText
        {
            get
            {
                return this.pnlText.Visible;
            }
            set
            {
                this.pnlText.Visible = value;
                this.SetControlSize();
            }
        }

        [System.ComponentModel.Category("POSProperty")]
        [System.ComponentModel.Description("Text0의 사용여부를 지정한다.")]
        public bool UseText0
        {
            get
            {
                return this.lblText0.Visible;
            }
            set
            {
                this.lblText0.Visible = value;
                this.SetControlSize();
            }
        }

        [System.ComponentModel.Category("POSProperty")]
        [System.ComponentModel.Description("Text1의 사용여부를 지정한다.")]
        public bool UseText1
        {
            get
            {
                return this.lblText1.Visible;
            }
            set
            {
                this.lblText1.Visible = value;
                this.SetControlSize();
            }
        }

        [System.ComponentModel.Category("POSProperty")]
        [System.ComponentModel.Description("Image Panel안에서의 Image Location을 지정한다.")]
        public System.Drawing.Point ImageLocation
        {
            get
            {
                return this.picImage.Location;
            }
            set
            {
                this.picImage.Location = value;
                this.picImage.Width = this.pnlImage.Width - value.X * 2;
                this.picImage.Height = this.pnlImage.Height - value.Y * 2;
            }
        }

        [System.ComponentModel.Category("POSProperty")]
        [System.ComponentModel.Description("Image Panel, Text Panel 전체 Location을 지정한다.")]
        public System.Drawing.Point ViewLocation
        {
            get
            {
                return this.pnlView.Location;
            }
            set
            {
                this.pnlView.Location = value;
                this.pnlView.Width = this.pnlMain.Width - value.X * 2;
                this.pnlView.Height = this.pnlMain.Height - value.Y * 2;
                this.SetControlSize();
            }
        }

        [System.ComponentModel.Category("POSProperty")]
        [System.ComponentModel.Description("Text들의 Location을 지정한다.")]
        public System.Drawing.Point TextLocation
        {
            get
            {
                return this.m_pntTextLocation;
            }
            set
            {
                this.m_pntTextLocation = value;
                this.SetControlSize();
            }
        }

        [System.ComponentModel.Category("POSProperty")]
        [System.ComponentModel.Description("Text0과 Text1 사이의 간격을 지정한다.")]
        public int TextGap
        {
            get
            {
                return this.m_intTextGap;
            }
            set
            {
                this.m_intTextGap = value;
                this.SetControlSize();
            }
        }

        [System.ComponentModel.Category("POSProperty")]
        [System.ComponentModel.Description("Image Panel의 Height를 지정한다.")]
        public int ImagePanelHeight
        {
            get
            {
                return this.pnlImage.Height;
            }
            set
            {
                this.pnlImage.Height = value;
                this.SetControlSize();
            }
        }

        [System.ComponentModel.Category("POSProperty")]
        [System.ComponentModel.Description("Text0의 Height를 지정한다.")]
        public int Text0Height
        {
            get
            {
                return this.lblText0.Height;
            }
            set
            {
                this.lblText0.Height = value;
                this.SetControlSize();
            }
        }

        [System.ComponentModel.Category("POSProperty")]
        [System.ComponentModel.Description("Text0의 Text를 지정한다.")]
        public string Text0_Text
        {
            get
            {
                return this.lblText0.Text;
            }
            set
            {
                this.lblText0.Text = value;
            }
        }

        [System.ComponentModel.Category("POSProperty")]
        [System.ComponentModel.Description("Text1의 Text를 지정한다.")]
        public string Text1_Text
        {
            get
            {
                return this.lblText1.Text;
            }
            set
            {
                this.lblText1.Text = value;
            }
        }

        #endregion;

        #region "이벤트(Event)"

        /// <summary>
        /// Checked가 변할때 발생하는 이벤트
        /// </summary>
        public event POSKButton2EventHandler CheckedChanged
        {
            add { this.CheckedChangedEvent += value; }
            remove { this.CheckedChangedEvent -= value; }
        }

        /// <summary>
        /// Mouse가 Click될 때 발생하는 이벤트
        /// </summary>
        public new event POSKButton2EventHandler Click
        {
            add { this.ClickEvent += value; }
            remove { this.ClickEvent -= value; }
        }

        /// <summary>
        /// Mouse Up 시 발생하는 이벤트
        /// </summary>
        public new event POSKButton2EventHandler MouseUp
        {
            add { this.MouseUpEvent += value; }
            remove { this.MouseUpEvent -= value; }
        }

        /// <summary>
        /// Mouse Down 시 발생하는 이벤트
        /// </summary>
        public new event POSKButton2EventHandler MouseDown
        {
            add { this.MouseDownEvent += value; }
            remove { this.MouseDownEvent -= value; }
        }

        #endregion

        #region "Un Documented Method"

        /// <summary>
        /// Checked속성에 따른 BackgroundImage를 출력한다.
        /// </summary>
        private void ChangeBackgroundImage()
        {
            if (this.m_bUsedCheck)
            {
                if (this.m_bChecked)
                {
                    this.pnlMain.BackgroundImage = this.m_imgCheckedImage;
                }
                else
                {
                    this.pnlMain.BackgroundImage = this.m_imgUnCheckedImage;
                }
            }
            else
            {
                if (this.m_imgUnCheckedImage != null)
                {
                    this.pnlMain.BackgroundImage = this.m_imgUnCheckedImage;
                }
            }
        }

        /// <summary>
        /// UseImage, UseText에 따른 Control들의 Size와 Location을 조정한다.
        /// </summary>
        private void SetControlSize()
        {
            if (this.pnlImage.Visible == true && this.pnlText.Visible == true)
            {
                if (this.pnlImage.Size == this.pnlView.Size)
                {
                    this.pnlImage.Height = this.pnlView.Height - this.pnlText.Height;
                }
                else
                {
                    this.pnlText.Location = new System.Drawing.Point(this.pnlImage.Location.X, this.pnlImage.Height);
                    this.pnlText.Height = this.pnlView.Height - this.pnlImage.Height;
                }
            }
            else if (this.pnlImage.Visible == true)
            {
                this.pnlImage.Height = this.pnlView.Height;
            }
            else if (this.pnlText.Visible == true)
            {
                this.pnlText.Height = this.pnlView.Height;
                this.pnlText.Location = new System.Drawing.Point(0, 0);
            }

            if (this.pnlText.Visible == true)
            {
                if (this.lblText0.Visible == true && this.lblText1.Visible == true)
                {
                    if (this.lblText0.Width == (this.pnlText.Width - (this.m_pntTextLocation.X * 2))
                        && this.lblText0.Height == (this.pnlText.Height - (this.m_pntTextLocation.Y * 2)))
                    {
                        this.lblText0.Location = this.m_pntTextLocation;
                        this.lblText0.Height = this.pnlText.Height - (this.m_pntTextLocation.Y * 2 + this.m_intTextGap + this.lblText1.Height);
                    }
                    else
                    {
                        this.lblText1.Height = this.pnlText.Height - (this.m_pntTextLocation.Y * 2 + this.m_intTextGap + this.lblText0.Height);
                        this.lblText0.Location = this.m_pntTextLocation;
                        this.lblText1.Location = new System.Drawing.Point(this.m_pntTextLocation.X,
                                                                            this.m_pntTextLocation.Y + this.m_intTextGap + this.lblText0.Height);
                    }
                    this.lblText0.Width = this.lblText1.Width = this.pnlText.Width - (this.m_pntTextLocation.X * 2);
                }
                else if (this.lblText0.Visible == true)
                {
                    this.lblText0.Location = this.m_pntTextLocation;
                    this.lblText0.Width = this.pnlText.Width - (this.m_pntTextLocation.X * 2);
                    this.lblText0.Height = this.pnlText.Height - (this.m_pntTextLocation.Y * 2);
                }
                else if (this.lblText1.Visible == true)
                {
                    this.lblText1.Location = this.m_pntTextLocation;
                    this.lblText1.Width = this.pnlText.Width - (this.m_pntTextLocation.X * 2);
                    this.lblText1.Height = this.pnlText.Height - (this.m_pntTextLocation.Y * 2);
                }
            }
        }

        /// <summary>
        /// CheckedChangedEvent 이벤트를 실행한다.
        /// </summary>
        protected void OnCheckedChanged()
        {
            if (this.CheckedChangedEvent != null)
            {
                this.CheckedChangedEvent(this, this.Checked);
            }
        }

        /// <summary>
        /// ClickEvent 이벤트를 실행한다.
        /// </summary>
        protected void OnMouseClick()
        {
            if (this.ClickEvent != null)
            {
                this.ClickEvent(this, null);
            }
        }

        /// <summary>
        /// MouseUpEvent 이벤트를 실행한다.
        /// </summary>
        protected void OnMouseUp()
        {
            if (this.MouseUpEvent != null)
            {
                this.MouseUpEvent(this, null);
            }
        }

        /// <summary>
        /// MouseDownEvent 이벤트를 실행한다.
        /// </summary>
        protected void OnMouseDown()
        {
            if (this.MouseDownEvent != null)
            {
                this.MouseDownEvent(this, null);
            }
        }

        #endregion

        #region "EventHandler(Control - pnlMain, pnlImage, picImage, pnlText, lblText0, lblText1)"

        private void pnlMain_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            this.OnMouseDown();
        }

        private void pnlImage_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            this.OnMouseDown();
        }

        private void picImage_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            this.OnMouseDown();
        }

        private void pnlText_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            this.OnMouseDown();
        }

        private void lblText0_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            this.OnMouseDown();
        }

        private void lblText1_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            this.OnMouseDown();
        }

        private void pnlMain_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (this.m_bUsedCheck)
            {
                this.Checked = !this.m_bChecked;
            }
            this.OnMouseUp();
        }

        private void pnlImage_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (this.m_bUsedCheck)
            {
                this.Checked = !this.m_bChecked;
            }
            this.OnMouseUp();
        }

        private void picImage_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (this.m_bUsedCheck)
            {
                this.Checked = !this.m_bChecked;
            }
            this.OnMouseUp();
        }

        private void pnlText_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (this.m_bUsedCheck)
            {
                this.Checked = !this.m_bChecked;
            }
            this.OnMouseUp();
        }

        private void lblText0_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (this.m_bUsedCheck)
            {
                this.Checked = !this.m_bChecked;
            }
            this.OnMouseUp();
        }

        private void lblText1_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (this.m_bUsedCheck)
            {
                this.Checked = !this.m_bChecked;
            }
            this.OnMouseUp();
        }

        #endregion

        #region "Component Designer를 통해 생성된 코드"

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlMain = new System.Windows.Forms.Panel();
            this.pnlView = new System.Windows.Forms.Panel();
            this.pnlText = new System.Windows.Forms.Panel();
            this.lblText1 = new System.Windows.Forms.Label();
            this.lblText0 = new System.Windows.Forms.Label();
            this.pnlImage = new System.Windows.Forms.Panel();
            this.picImage = new System.Windows.Forms.PictureBox();
            this.pnlMain.SuspendLayout();
            this.pnlView.SuspendLayout();
            this.pnlText.SuspendLayout();
            this.pnlImage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picImage)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlMain
            // 
            this.pnlMain.BackColor = System.Drawing.Color.WhiteSmoke;
            this.pnlMain.Controls.Add(this.pnlView);
            this.pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMain.Location = new System.Drawing.Point(0, 0);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Size = new System.Drawing.Size(99, 164);
            this.pnlMain.TabIndex = 0;
            this.pnlMain.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pnlMain_MouseDown);
            this.pnlMain.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pnlMain_MouseUp);
            // 
            // pnlView
            // 
            this.pnlView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlView.Controls.Add(this.pnlText);
            this.pnlView.Controls.Add(this.pnlImage);
            this.pnlView.Location = new System.Drawing.Point(10, 10);
            this.pnlView.Name = "pnlView";
            this.pnlView.Size = new System.Drawing.Size(79, 144);
            this.pnlView.TabIndex = 0;
            // 
            // pnlText
            // 
            this.pnlText.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlText.BackColor = System.Drawing.Color.LightGray;
            this.pnlText.Controls.Add(this.lblText1);
            this.pnlText.Controls.Add(this.lblText0);
            this.pnlText.Location = new System.Drawing.Point(0, 73);
            this.pnlText.Name = "pnlText";
            this.pnlText.Size = new System.Drawing.Size(79, 71);
            this.pnlText.TabIndex = 1;
            this.pnlText.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pnlText_MouseDown);
            this.pnlText.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pnlText_MouseUp);
            // 
            // lblText1
            // 
            this.lblText1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lblText1.BackColor = System.Drawing.Color.Silver;
            this.lblText1.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblText1.Location = new System.Drawing.Point(10, 37);
            this.lblText1.Name = "lblText1";
            this.lblText1.Size = new System.Drawing.Size(59, 26);
            this.lblText1.TabIndex = 2;
            this.lblText1.Text = "Text1";
            this.lblText1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblText1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lblText1_MouseDown);
            this.lblText1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.lblText1_MouseUp);
            // 
            // lblText0
            // 
            this.lblText0.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lblText0.BackColor = System.Drawing.Color.DarkGray;
            this.lblText0.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblText0.Location = new System.Drawing.Point(10, 10);
            this.lblText0.Name = "lblText0";
            this.lblText0.Size = new System.Drawing.Size(59, 27);
            this.lblText0.TabIndex = 1;
            this.lblText0.Text = "Text0";
            this.lblText0.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblText0.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lblText0_MouseDown);
            this.lblText0.MouseUp += new System.Windows.Forms.MouseEventHandler(this.lblText0_MouseUp);
            // 
            // pnlImage
            // 
            this.pnlImage.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlImage.BackColor = System.Drawing.Color.Gainsboro;
            this.pnlImage.Controls.Add(this.picImage);
            this.pnlImage.Location = new System.Drawing.Point(0, 0);
            this.pnlImage.Name = "pnlImage";
            this.pnlImage.Size = new System.Drawing.Size(79, 73);
            this.pnlImage.TabIndex = 0;
            this.pnlImage.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pnlImage_MouseDown);
            this.pnlImage.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pnlImage_MouseUp);
            // 
            // picImage
            // 
            this.picImage.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.picImage.BackColor = System.Drawing.Color.DarkGray;
            this.picImage.Location = new System.Drawing.Point(10, 10);
            this.picImage.Name = "picImage";
            this.picImage.Size = new System.Drawing.Size(59, 53);
            this.picImage.TabIndex = 0;
            this.picImage.TabStop = false;
            this.picImage.MouseDown += new System.Windows.Forms.MouseEventHandler(this.picImage_MouseDown);
            this.picImage.MouseUp += new System.Windows.Forms.MouseEventHandler(this.picImage_MouseUp);
            // 
            // POSKButton2
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.pnlMain);
            this.DoubleBuffered = true;
            this.Name = "POSKButton2";
            this.Size = new System.Drawing.Size(99, 164);
            this.pnlMain.ResumeLayout(false);
            this.pnlView.ResumeLayout(false);
            this.pnlText.ResumeLayout(false);
            this.pnlImage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picImage)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Panel pnlMain;
        private System.Windows.Forms.Panel pnlView;
        private System.Windows.Forms.Panel pnlImage;
        private System.Windows.Forms.Panel pnlText;
        private System.Windows.Forms.PictureBox picImage;
        private System.Windows.Forms.Label lblText1;
        private System.Windows.Forms.Label lblText0;

        #endregion;
    }
}
