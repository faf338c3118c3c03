namespace ZENMETOR.Util
{
    partial class U_BAS_KEYINPUT
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label btnQ;
        private System.Windows.Forms.Label btnW;
        private System.Windows.Forms.Label btnR;
        private System.Windows.Forms.Label btnE;
        private System.Windows.Forms.Label btnY;
        private System.Windows.Forms.Label btnT;
        private System.Windows.Forms.Label btnI;
        private System.Windows.Forms.Label btnU;
        private System.Windows.Forms.Label btnP;
        private System.Windows.Forms.Label btnO;
        private System.Windows.Forms.Label btnL;
        private System.Windows.Forms.Label btnK;
        private System.Windows.Forms.Label btnJ;
        private System.Windows.Forms.Label btnH;
        private System.Windows.Forms.Label btnG;
        private System.Windows.Forms.Label btnF;
        private System.Windows.Forms.Label btnD;
        private System.Windows.Forms.Label btnS;
        private System.Windows.Forms.Label btnA;
        private System.Windows.Forms.Label btnUp;
        private System.Windows.Forms.Label btnCOMMA;
        private System.Windows.Forms.Label btnM;
        private System.Windows.Forms.Label btnN;
        private System.Windows.Forms.Label btnB;
        private System.Windows.Forms.Label btnV;
        private System.Windows.Forms.Label btnC;
        private System.Windows.Forms.Label btnX;
        private System.Windows.Forms.Label btnZ;
        private System.Windows.Forms.Label btnMoveUp;
        private System.Windows.Forms.Label btnMoveDown;
        private System.Windows.Forms.Label btnUpper;
        private System.Windows.Forms.Label btnSpace;
        private System.Windows.Forms.Label btnHome;
        private System.Windows.Forms.Label btnRight;
        private System.Windows.Forms.Label btnDown;
        private System.Windows.Forms.Label btnLeft;
        private System.Windows.Forms.Label btnBack;
        private System.Windows.Forms.Label btnDelete;
        private System.Windows.Forms.Label btnEnd;
        private System.Windows.Forms.Label btnClear;
        private System.Windows.Forms.Label btn3;
        private System.Windows.Forms.Label btn2;
        private System.Windows.Forms.Label btn1;
        private System.Windows.Forms.Label btn6;
        private System.Windows.Forms.Label btn5;
        private System.Windows.Forms.Label btn4;
        private System.Windows.Forms.Label btn9;
        private System.Windows.Forms.Label btn8;
        private System.Windows.Forms.Label btn7;
        private System.Windows.Forms.Label btn0;
        private System.Windows.Forms.Label btnEnter;
        private System.Windows.Forms.Label label1;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) {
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
            this.btnQ = new System.Windows.Forms.Label();
            this.btnW = new System.Windows.Forms.Label();
            this.btnR = new System.Windows.Forms.Label();
            this.btnE = new System.Windows.Forms.Label();
            this.btnY = new System.Windows.Forms.Label();
            this.btnT = new System.Windows.Forms.Label();
            this.btnI = new System.Windows.Forms.Label();
            this.btnU = new System.Windows.Forms.Label();
            this.btnP = new System.Windows.Forms.Label();
            this.btnO = new System.Windows.Forms.Label();
            this.btnL = new System.Windows.Forms.Label();
            this.btnK = new System.Windows.Forms.Label();
            this.btnJ = new System.Windows.Forms.Label();
            this.btnH = new System.Windows.Forms.Label();
            this.btnG = new System.Windows.Forms.Label();
            this.btnF = new System.Windows.Forms.Label();
            this.btnD = new System.Windows.Forms.Label();
            this.btnS = new System.Windows.Forms.Label();
            this.btnA = new System.Windows.Forms.Label();
            this.btnUp = new System.Windows.Forms.Label();
            this.btnCOMMA = new System.Windows.Forms.Label();
            this.btnM = new System.Windows.Forms.Label();
            this.btnN = new System.Windows.Forms.Label();
            this.btnB = new System.Windows.Forms.Label();
            this.btnV = new System.Windows.Forms.Label();
            this.btnC = new System.Windows.Forms.Label();
            this.btnX = new System.Windows.Forms.Label();
            this.btnZ = new System.Windows.Forms.Label();
            this.btnMoveUp = new System.Windows.Forms.Label();
            this.btnMoveDown = new System.Windows.Forms.Label();
            this.btnUpper = new System.Windows.Forms.Label();
            this.btnSpace = new System.Windows.Forms.Label();
            this.btnHome = new System.Windows.Forms.Label();
            this.btnRight = new System.Windows.Forms.Label();
            this.btnDown = new System.Windows.Forms.Label();
            this.btnLeft = new System.Windows.Forms.Label();
            this.btnBack = new System.Windows.Forms.Label();
            this.btnDelete = new System.Windows.Forms.Label();
            this.btnEnd = new System.Windows.Forms.Label();
            this.btnClear = new System.Windows.Forms.Label();
            this.btn3 = new System.Windows.Forms.Label();
            this.btn2 = new System.Windows.Forms.Label();
            this.btn1 = new System.Windows.Forms.Label();
            this.btn6 = new System.Windows.Forms.Label();
            this.btn5 = new System.Windows.Forms.Label();
            this.btn4 = new System.Windows.Forms.Label();
            this.btn9 = new System.Windows.Forms.Label();
            this.btn8 = new System.Windows.Forms.Label();
            this.btn7 = new System.Windows.Forms.Label();
            this.btn0 = new System.Windows.Forms.Label();
            this.btnEnter = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.SuspendLayout();

            // btnQ
            this.btnQ.BackColor = System.Drawing.Color.WhiteSmoke;
            this.btnQ.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.btnQ.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, System.Convert.ToByte(0));
            this.btnQ.Location = new System.Drawing.Point(3, 3);
            this.btnQ.Name = "btnQ";
            this.btnQ.Size = new System.Drawing.Size(60, 60);
            this.btnQ.TabIndex = 64;
            this.btnQ.Text = "Q";
            this.btnQ.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnQ.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnKey_MouseDown);
            this.btnQ.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnKey_MouseUp);

            // btnW
            this.btnW.BackColor = System.Drawing.Color.WhiteSmoke;
            this.btnW.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.btnW.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, System.Convert.ToByte(0));
            this.btnW.Location = new System.Drawing.Point(69, 3);
            this.btnW.Name = "btnW";
            this.btnW.Size = new System.Drawing.Size(60, 60);
            this.btnW.TabIndex = 65;
            this.btnW.Text = "W";
            this.btnW.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnW.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnKey_MouseDown);
            this.btnW.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnKey_MouseUp);

            // btnR
            this.btnR.BackColor = System.Drawing.Color.WhiteSmoke;
            this.btnR.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.btnR.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, System.Convert.ToByte(0));
            this.btnR.Location = new System.Drawing.Point(201, 3);
            this.btnR.Name = "btnR";
            this.btnR.Size = new System.Drawing.Size(60, 60);
            this.btnR.TabIndex = 67;
            this.btnR.Text = "R";
            this.btnR.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnR.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnKey_MouseDown);
            this.btnR.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnKey_MouseUp);

            // btnE
            this.btnE.BackColor = System.Drawing.Color.WhiteSmoke;
            this.btnE.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.btnE.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, System.Convert.ToByte(0));
            this.btnE.Location = new System.Drawing.Point(135, 3);
            this.btnE.Name = "btnE";
            this.btnE.Size = new System.Drawing.Size(60, 60);
            this.btnE.TabIndex = 66;
            this.btnE.Text = "E";
            this.btnE.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnE.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnKey_MouseDown);
            this.btnE.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnKey_MouseUp);

            // btnY
            this.btnY.BackColor = System.Drawing.Color.WhiteSmoke;
            this.btnY.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.btnY.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, System.Convert.ToByte(0));
            this.btnY.Location = new System.Drawing.Point(333, 3);
            this.btnY.Name = "btnY";
            this.btnY.Size = new System.Drawing.Size(60, 60);
            this.btnY.TabIndex = 69;
            this.btnY.Text = "Y";
            this.btnY.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnY.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnKey_MouseDown);
            this.btnY.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnKey_MouseUp);

            // btnT
            this.btnT.BackColor = System.Drawing.Color.WhiteSmoke;
            this.btnT.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.btnT.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, System.Convert.ToByte(0));
            this.btnT.Location = new System.Drawing.Point(267, 3);
            this.btnT.Name = "btnT";
            this.btnT.Size = new System.Drawing.Size(60, 60);
            this.btnT.TabIndex = 68;
            this.btnT.Text = "T";
            this.btnT.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnT.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnKey_MouseDown);
            this.btnT.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnKey_MouseUp);

            // btnI
            this.btnI.BackColor = System.Drawing.Color.WhiteSmoke;
            this.btnI.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.btnI.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, System.Convert.ToByte(0));
            this.btnI.Location = new System.Drawing.Point(465, 3);
            this.btnI.Name = "btnI";
            this.btnI.Size = new System.Drawing.Size(60, 60);
            this.btnI.TabIndex = 71;
            this.btnI.Text = "I";
            this.btnI.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnI.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnKey_MouseDown);
            this.btnI.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnKey_MouseUp);

            // btnU
            this.btnU.BackColor = System.Drawing.Color.WhiteSmoke;
            this.btnU.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.btnU.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, System.Convert.ToByte(0));
            this.btnU.Location = new System.Drawing.Point(399, 3);
            this.btnU.Name = "btnU";
            this.btnU.Size = new System.Drawing.Size(60, 60);
            this.btnU.TabIndex = 70;
            this.btnU.Text = "U";
            this.btnU.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnU.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnKey_MouseDown);
            this.btnU.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnKey_MouseUp);

            // btnP
            this.btnP.BackColor = System.Drawing.Color.WhiteSmoke;
            this.btnP.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.btnP.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, System.Convert.ToByte(0));
            this.btnP.Location = new System.Drawing.Point(597, 3);
            this.btnP.Name = "btnP";
            this.btnP.Size = new System.Drawing.Size(60, 60);
            this.btnP.TabIndex = 73;
            this.btnP.Text = "P";
            this.btnP.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnP.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnKey_MouseDown);
            this.btnP.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnKey_MouseUp);

            // btnO
            this.btnO.BackColor = System.Drawing.Color.WhiteSmoke;
            this.btnO.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.btnO.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, System.Convert.ToByte(0));
            this.btnO.Location = new System.Drawing.Point(531, 3);
            this.btnO.Name = "btnO";
            this.btnO.Size = new System.Drawing.Size(60, 60);
            this.btnO.TabIndex = 72;
            this.btnO.Text = "O";
            this.btnO.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnO.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnKey_MouseDown);
            this.btnO.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnKey_MouseUp);

            // btnL
            this.btnL.BackColor = System.Drawing.Color.WhiteSmoke;
            this.btnL.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.btnL.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, System.Convert.ToByte(0));
            this.btnL.Location = new System.Drawing.Point(531, 69);
            this.btnL.Name = "btnL";
            this.btnL.Size = new System.Drawing.Size(60, 60);
            this.btnL.TabIndex = 82;
            this.btnL.Text = "L";
            this.btnL.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnL.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnKey_MouseDown);
            this.btnL.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnKey_MouseUp);

            // btnK
            this.btnK.BackColor = System.Drawing.Color.WhiteSmoke;
            this.btnK.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.btnK.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, System.Convert.ToByte(0));
            this.btnK.Location = new System.Drawing.Point(465, 69);
            this.btnK.Name = "btnK";
            this.btnK.Size = new System.Drawing.Size(60, 60);
            this.btnK.TabIndex = 81;
            this.btnK.Text = "K";
            this.btnK.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnK.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnKey_MouseDown);
            this.btnK.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnKey_MouseUp);

            // btnJ
            this.btnJ.BackColor = System.Drawing.Color.WhiteSmoke;
            this.btnJ.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.btnJ.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, System.Convert.ToByte(0));
            this.btnJ.Location = new System.Drawing.Point(399, 69);
            this.btnJ.Name = "btnJ";
            this.btnJ.Size = new System.Drawing.Size(60, 60);
            this.btnJ.TabIndex = 80;
            this.btnJ.Text = "J";
            this.btnJ.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnJ.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnKey_MouseDown);
            this.btnJ.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnKey_MouseUp);

            // btnH
            this.btnH.BackColor = System.Drawing.Color.WhiteSmoke;
            this.btnH.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.btnH.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, System.Convert.ToByte(0));
            this.btnH.Location = new System.Drawing.Point(333, 69);
            this.btnH.Name = "btnH";
            this.btnH.Size = new System.Drawing.Size(60, 60);
            this.btnH.TabIndex = 79;
            this.btnH.Text = "H";
            this.btnH.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnH.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnKey_MouseDown);
            this.btnH.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnKey_MouseUp);

            // btnG
            this.btnG.BackColor = System.Drawing.Color.WhiteSmoke;
            this.btnG.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.btnG.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, System.Convert.ToByte(0));
            this.btnG.Location = new System.Drawing.Point(267, 69);
            this.btnG.Name = "btnG";
            this.btnG.Size = new System.Drawing.Size(60, 60);
            this.btnG.TabIndex = 78;
            this.btnG.Text = "G";
            this.btnG.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnG.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnKey_MouseDown);
            this.btnG.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnKey_MouseUp);

            // btnF
            this.btnF.BackColor = System.Drawing.Color.WhiteSmoke;
            this.btnF.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.btnF.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, System.Convert.ToByte(0));
            this.btnF.Location = new System.Drawing.Point(201, 69);
            this.btnF.Name = "btnF";
            this.btnF.Size = new System.Drawing.Size(60, 60);
            this.btnF.TabIndex = 77;
            this.btnF.Text = "F";
            this.btnF.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnF.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnKey_MouseDown);
            this.btnF.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnKey_MouseUp);

            // btnD
            this.btnD.BackColor = System.Drawing.Color.WhiteSmoke;
            this.btnD.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.btnD.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, System.Convert.ToByte(0));
            this.btnD.Location = new System.Drawing.Point(135, 69);
            this.btnD.Name = "btnD";
            this.btnD.Size = new System.Drawing.Size(60, 60);
            this.btnD.TabIndex = 76;
            this.btnD.Text = "D";
            this.btnD.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnD.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnKey_MouseDown);
            this.btnD.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnKey_MouseUp);

            // btnS
            this.btnS.BackColor = System.Drawing.Color.WhiteSmoke;
            this.btnS.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.btnS.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, System.Convert.ToByte(0));
            this.btnS.Location = new System.Drawing.Point(69, 69);
            this.btnS.Name = "btnS";
            this.btnS.Size = new System.Drawing.Size(60, 60);
            this.btnS.TabIndex = 75;
            this.btnS.Text = "S";
            this.btnS.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnS.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnKey_MouseDown);
            this.btnS.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnKey_MouseUp);

            // btnA
            this.btnA.BackColor = System.Drawing.Color.WhiteSmoke;
            this.btnA.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.btnA.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, System.Convert.ToByte(0));
            this.btnA.Location = new System.Drawing.Point(3, 69);
            this.btnA.Name = "btnA";
            this.btnA.Size = new System.Drawing.Size(60, 60);
            this.btnA.TabIndex = 74;
            this.btnA.Text = "A";
            this.btnA.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnA.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnKey_MouseDown);
            this.btnA.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnKey_MouseUp);

            // btnUp
            this.btnUp.BackColor = System.Drawing.Color.WhiteSmoke;
            this.btnUp.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.btnUp.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, System.Convert.ToByte(0));
            this.btnUp.Location = new System.Drawing.Point(531, 135);
            this.btnUp.Name = "btnUp";
            this.btnUp.Size = new System.Drawing.Size(60, 60);
            this.btnUp.TabIndex = 91;
            this.btnUp.Text = "▲";
            this.btnUp.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnUp.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnKey_MouseDown);
            this.btnUp.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnKey_MouseUp);

            // btnCOMMA
            this.btnCOMMA.BackColor = System.Drawing.Color.WhiteSmoke;
            this.btnCOMMA.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.btnCOMMA.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, System.Convert.ToByte(0));
            this.btnCOMMA.Location = new System.Drawing.Point(465, 135);
            this.btnCOMMA.Name = "btnCOMMA";
            this.btnCOMMA.Size = new System.Drawing.Size(60, 60);
            this.btnCOMMA.TabIndex = 90;
            this.btnCOMMA.Text = ",";
            this.btnCOMMA.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnCOMMA.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnKey_MouseDown);
            this.btnCOMMA.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnKey_MouseUp);

            // btnM
            this.btnM.BackColor = System.Drawing.Color.WhiteSmoke;
            this.btnM.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.btnM.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, System.Convert.ToByte(0));
            this.btnM.Location = new System.Drawing.Point(399, 135);
            this.btnM.Name = "btnM";
            this.btnM.Size = new System.Drawing.Size(60, 60);
            this.btnM.TabIndex = 89;
            this.btnM.Text = "M";
            this.btnM.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnM.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnKey_MouseDown);
            this.btnM.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnKey_MouseUp);

            // btnN
            this.btnN.BackColor = System.Drawing.Color.WhiteSmoke;
            this.btnN.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.btnN.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, System.Convert.ToByte(0));
            this.btnN.Location = new System.Drawing.Point(333, 135);
            this.btnN.Name = "btnN";
            this.btnN.Size = new System.Drawing.Size(60, 60);
            this.btnN.TabIndex = 88;
            this.btnN.Text = "N";
            this.btnN.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnN.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnKey_MouseDown);
            this.btnN.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnKey_MouseUp);

            // btnB
            this.btnB.BackColor = System.Drawing.Color.WhiteSmoke;
            this.btnB.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.btnB.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, System.Convert.ToByte(0));
            this.btnB.Location = new System.Drawing.Point(267, 135);
            this.btnB.Name = "btnB";
            this.btnB.Size = new System.Drawing.Size(60, 60);
            this.btnB.TabIndex = 87;
            this.btnB.Text = "B";
            this.btnB.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnB.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnKey_MouseDown);
            this.btnB.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnKey_MouseUp);

            // btnV
            this.btnV.BackColor = System.Drawing.Color.WhiteSmoke;
            this.btnV.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.btnV.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, System.Convert.ToByte(0));
            this.btnV.Location = new System.Drawing.Point(201, 135);
            this.btnV.Name = "btnV";
            this.btnV.Size = new System.Drawing.Size(60, 60);
            this.btnV.TabIndex = 86;
            this.btnV.Text = "V";
            this.btnV.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnV.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnKey_MouseDown);
            this.btnV.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnKey_MouseUp);

            // btnC
            this.btnC.BackColor = System.Drawing.Color.WhiteSmoke;
            this.btnC.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.btnC.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, System.Convert.ToByte(0));
            this.btnC.Location = new System.Drawing.Point(135, 135);
            this.btnC.Name = "btnC";
            this.btnC.Size = new System.Drawing.Size(60, 60);
            this.btnC.TabIndex = 85;
            this.btnC.Text = "C";
            this.btnC.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnC.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnKey_MouseDown);
            this.btnC.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnKey_MouseUp);

            // btnX
            this.btnX.BackColor = System.Drawing.Color.WhiteSmoke;
            this.btnX.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.btnX.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, System.Convert.ToByte(0));
            this.btnX.Location = new System.Drawing.Point(69, 135);
            this.btnX.Name = "btnX";
            this.btnX.Size = new System.Drawing.Size(60, 60);
            this.btnX.TabIndex = 84;
            this.btnX.Text = "X";
            this.btnX.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnX.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnKey_MouseDown);
            this.btnX.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnKey_MouseUp);

            // btnZ
            this.btnZ.BackColor = System.Drawing.Color.WhiteSmoke;
            this.btnZ.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.btnZ.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, System.Convert.ToByte(0));
            this.btnZ.Location = new System.Drawing.Point(3, 135);
            this.btnZ.Name = "btnZ";
            this.btnZ.Size = new System.Drawing.Size(60, 60);
            this.btnZ.TabIndex = 83;
            this.btnZ.Text = "Z";
            this.btnZ.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnZ.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnKey_MouseDown);
            this.btnZ.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnKey_MouseUp);

            // btnMoveUp
            this.btnMoveUp.BackColor = System.Drawing.Color.WhiteSmoke;
            this.btnMoveUp.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.btnMoveUp.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, System.Convert.ToByte(0));
            this.btnMoveUp.Location = new System.Drawing.Point(135, 201);
            this.btnMoveUp.Name = "btnMoveUp";
            this.btnMoveUp.Size = new System.Drawing.Size(60, 60);
            this.btnMoveUp.TabIndex = 94;
            this.btnMoveUp.Text = "MoveUp";
            this.btnMoveUp.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnMoveUp.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnKey_MouseDown);
            this.btnMoveUp.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnKey_MouseUp);

            // btnMoveDown
            this.btnMoveDown.BackColor = System.Drawing.Color.WhiteSmoke;
            this.btnMoveDown.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.btnMoveDown.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, System.Convert.ToByte(0));
            this.btnMoveDown.Location = new System.Drawing.Point(69, 201);
            this.btnMoveDown.Name = "btnMoveDown";
            this.btnMoveDown.Size = new System.Drawing.Size(60, 60);
            this.btnMoveDown.TabIndex = 93;
            this.btnMoveDown.Text = "MoveDown";
            this.btnMoveDown.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnMoveDown.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnKey_MouseDown);
            this.btnMoveDown.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnKey_MouseUp);

            // btnUpper
            this.btnUpper.BackColor = System.Drawing.Color.WhiteSmoke;
            this.btnUpper.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.btnUpper.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, System.Convert.ToByte(0));
            this.btnUpper.Location = new System.Drawing.Point(3, 201);
            this.btnUpper.Name = "btnUpper";
            this.btnUpper.Size = new System.Drawing.Size(60, 60);
            this.btnUpper.TabIndex = 92;
            this.btnUpper.Text = "Upper";
            this.btnUpper.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnUpper.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnKey_MouseUp);

            // btnSpace
            this.btnSpace.BackColor = System.Drawing.Color.WhiteSmoke;
            this.btnSpace.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.btnSpace.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, System.Convert.ToByte(0));
            this.btnSpace.Location = new System.Drawing.Point(69, 201);
            this.btnSpace.Name = "btnSpace";
            this.btnSpace.Size = new System.Drawing.Size(324, 60);
            this.btnSpace.TabIndex = 95;
            this.btnSpace.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnSpace.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnKey_MouseDown);
            this.btnSpace.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnKey_MouseUp);

            // btnHome
            this.btnHome.BackColor = System.Drawing.Color.WhiteSmoke;
            this.btnHome.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.btnHome.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, System.Convert.ToByte(0));
            this.btnHome.Location = new System.Drawing.Point(399, 201);
            this.btnHome.Name = "btnHome";
            this.btnHome.Size = new System.Drawing.Size(60, 60);
            this.btnHome.TabIndex = 96;
            this.btnHome.Text = "Home";
            this.btnHome.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnHome.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnKey_MouseDown);
            this.btnHome.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnKey_MouseUp);

            // btnRight
            this.btnRight.BackColor = System.Drawing.Color.WhiteSmoke;
            this.btnRight.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.btnRight.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, System.Convert.ToByte(0));
            this.btnRight.Location = new System.Drawing.Point(597, 201);
            this.btnRight.Name = "btnRight";
            this.btnRight.Size = new System.Drawing.Size(60, 60);
            this.btnRight.TabIndex = 99;
            this.btnRight.Text = "▶";
            this.btnRight.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnRight.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnKey_MouseDown);
            this.btnRight.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnKey_MouseUp);

            // btnDown
            this.btnDown.BackColor = System.Drawing.Color.WhiteSmoke;
            this.btnDown.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.btnDown.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, System.Convert.ToByte(0));
            this.btnDown.Location = new System.Drawing.Point(531, 201);
            this.btnDown.Name = "btnDown";
            this.btnDown.Size = new System.Drawing.Size(60, 60);
            this.btnDown.TabIndex = 98;
            this.btnDown.Text = "▼";
            this.btnDown.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnDown.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnKey_MouseDown);
            this.btnDown.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnKey_MouseUp);

            // btnLeft
            this.btnLeft.BackColor = System.Drawing.Color.WhiteSmoke;
            this.btnLeft.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.btnLeft.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, System.Convert.ToByte(0));
            this.btnLeft.Location = new System.Drawing.Point(465, 201);
            this.btnLeft.Name = "btnLeft";
            this.btnLeft.Size = new System.Drawing.Size(60, 60);
            this.btnLeft.TabIndex = 97;
            this.btnLeft.Text = "◀";
            this.btnLeft.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnLeft.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnKey_MouseDown);
            this.btnLeft.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnKey_MouseUp);

            // btnBack
            this.btnBack.BackColor = System.Drawing.Color.WhiteSmoke;
            this.btnBack.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.btnBack.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, System.Convert.ToByte(0));
            this.btnBack.Location = new System.Drawing.Point(597, 69);
            this.btnBack.Name = "btnBack";
            this.btnBack.Size = new System.Drawing.Size(126, 60);
            this.btnBack.TabIndex = 100;
            this.btnBack.Text = "Back";
            this.btnBack.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnBack.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnKey_MouseDown);
            this.btnBack.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnKey_MouseUp);

            // btnDelete
            this.btnDelete.BackColor = System.Drawing.Color.WhiteSmoke;
            this.btnDelete.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.btnDelete.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, System.Convert.ToByte(0));
            this.btnDelete.Location = new System.Drawing.Point(597, 135);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(126, 60);
            this.btnDelete.TabIndex = 101;
            this.btnDelete.Text = "Delete";
            this.btnDelete.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnDelete.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnKey_MouseDown);
            this.btnDelete.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnKey_MouseUp);

            // btnEnd
            this.btnEnd.BackColor = System.Drawing.Color.WhiteSmoke;
            this.btnEnd.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.btnEnd.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, System.Convert.ToByte(0));
            this.btnEnd.Location = new System.Drawing.Point(663, 201);
            this.btnEnd.Name = "btnEnd";
            this.btnEnd.Size = new System.Drawing.Size(60, 60);
            this.btnEnd.TabIndex = 102;
            this.btnEnd.Text = "End";
            this.btnEnd.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnEnd.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnKey_MouseDown);
            this.btnEnd.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnKey_MouseUp);

            // btnClear
            this.btnClear.BackColor = System.Drawing.Color.WhiteSmoke;
            this.btnClear.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.btnClear.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, System.Convert.ToByte(0));
            this.btnClear.Location = new System.Drawing.Point(663, 3);
            this.btnClear.Name = "btnClear";
            this.btnClear.Size = new System.Drawing.Size(60, 60);
            this.btnClear.TabIndex = 103;
            this.btnClear.Text = "Clear";
            this.btnClear.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnClear.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnKey_MouseDown);
            this.btnClear.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnKey_MouseUp);

            // btn3
            this.btn3.BackColor = System.Drawing.Color.LightSkyBlue;
            this.btn3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.btn3.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, System.Convert.ToByte(0));
            this.btn3.Location = new System.Drawing.Point(861, 135);
            this.btn3.Name = "btn3";
            this.btn3.Size = new System.Drawing.Size(60, 60);
            this.btn3.TabIndex = 112;
            this.btn3.Text = "3";
            this.btn3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btn3.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnNumKey_MouseDown);
            this.btn3.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnNumKey_MouseUp);

            // btn2
            this.btn2.BackColor = System.Drawing.Color.LightSkyBlue;
            this.btn2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.btn2.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, System.Convert.ToByte(0));
            this.btn2.Location = new System.Drawing.Point(795, 135);
            this.btn2.Name = "btn2";
            this.btn2.Size = new System.Drawing.Size(60, 60);
            this.btn2.TabIndex = 111;
            this.btn2.Text = "2";
            this.btn2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btn2.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnNumKey_MouseDown);
            this.btn2.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnNumKey_MouseUp);

            // btn1
            this.btn1.BackColor = System.Drawing.Color.LightSkyBlue;
            this.btn1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.btn1.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, System.Convert.ToByte(0));
            this.btn1.Location = new System.Drawing.Point(729, 135);
            this.btn1.Name = "btn1";
            this.btn1.Size = new System.Drawing.Size(60, 60);
            this.btn1.TabIndex = 110;
            this.btn1.Text = "1";
            this.btn1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btn1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnNumKey_MouseDown);
            this.btn1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnNumKey_MouseUp);

            // btn6
            this.btn6.BackColor = System.Drawing.Color.LightSkyBlue;
            this.btn6.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.btn6.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, System.Convert.ToByte(0));
            this.btn6.Location = new System.Drawing.Point(861, 69);
            this.btn6.Name = "btn6";
            this.btn6.Size = new System.Drawing.Size(60, 60);
            this.btn6.TabIndex = 109;
            this.btn6.Text = "6";
            this.btn6.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btn6.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnNumKey_MouseDown);
            this.btn6.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnNumKey_MouseUp);

            // btn5
            this.btn5.BackColor = System.Drawing.Color.LightSkyBlue;
            this.btn5.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.btn5.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, System.Convert.ToByte(0));
            this.btn5.Location = new System.Drawing.Point(795, 69);
            this.btn5.Name = "btn5";
            this.btn5.Size = new System.Drawing.Size(60, 60);
            this.btn5.TabIndex = 108;
            this.btn5.Text = "5";
            this.btn5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btn5.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnNumKey_MouseDown);
            this.btn5.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnNumKey_MouseUp);

            // btn4
            this.btn4.BackColor = System.Drawing.Color.LightSkyBlue;
            this.btn4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.btn4.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, System.Convert.ToByte(0));
            this.btn4.Location = new System.Drawing.Point(729, 69);
            this.btn4.Name = "btn4";
            this.btn4.Size = new System.Drawing.Size(60, 60);
            this.btn4.TabIndex = 107;
            this.btn4.Text = "4";
            this.btn4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btn4.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnNumKey_MouseDown);
            this.btn4.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnNumKey_MouseUp);

            // btn9
            this.btn9.BackColor = System.Drawing.Color.LightSkyBlue;
            this.btn9.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.btn9.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, System.Convert.ToByte(0));
            this.btn9.Location = new System.Drawing.Point(861, 3);
            this.btn9.Name = "btn9";
            this.btn9.Size = new System.Drawing.Size(60, 60);
            this.btn9.TabIndex = 106;
            this.btn9.Text = "9";
            this.btn9.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btn9.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnNumKey_MouseDown);
            this.btn9.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnNumKey_MouseUp);

            // btn8
            this.btn8.BackColor = System.Drawing.Color.LightSkyBlue;
            this.btn8.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.btn8.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, System.Convert.ToByte(0));
            this.btn8.Location = new System.Drawing.Point(795, 3);
            this.btn8.Name = "btn8";
            this.btn8.Size = new System.Drawing.Size(60, 60);
            this.btn8.TabIndex = 105;
            this.btn8.Text = "8";
            this.btn8.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btn8.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnNumKey_MouseDown);
            this.btn8.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnNumKey_MouseUp);

            // btn7
            this.btn7.BackColor = System.Drawing.Color.LightSkyBlue;
            this.btn7.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.btn7.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, System.Convert.ToByte(0));
            this.btn7.Location = new System.Drawing.Point(729, 3);
            this.btn7.Name = "btn7";
            this.btn7.Size = new System.Drawing.Size(60, 60);
            this.btn7.TabIndex = 104;
            this.btn7.Text = "7";
            this.btn7.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btn7.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnNumKey_MouseDown);
            this.btn7.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnNumKey_MouseUp);

            // btn0
            this.btn0.BackColor = System.Drawing.Color.LightSkyBlue;
            this.btn0.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.btn0.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, System.Convert.ToByte(0));
            this.btn0.Location = new System.Drawing.Point(729, 201);
            this.btn0.Name = "btn0";
            this.btn0.Size = new System.Drawing.Size(60, 60);
            this.btn0.TabIndex = 113;
            this.btn0.Text = "0";
            this.btn0.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btn0.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnNumKey_MouseDown);
            this.btn0.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnNumKey_MouseUp);

            // btnEnter
            this.btnEnter.BackColor = System.Drawing.Color.LightSkyBlue;
            this.btnEnter.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.btnEnter.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, System.Convert.ToByte(0));
            this.btnEnter.Location = new System.Drawing.Point(795, 201);
            this.btnEnter.Name = "btnEnter";
            this.btnEnter.Size = new System.Drawing.Size(126, 60);
            this.btnEnter.TabIndex = 114;
            this.btnEnter.Text = "Enter";
            this.btnEnter.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnEnter.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnNumKey_MouseDown);
            this.btnEnter.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnNumKey_MouseUp);
            // 
            // label1
            // 
            this.label1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label1.Location = new System.Drawing.Point(0, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(926, 266);
            this.label1.TabIndex = 115;
            // 
            // U_BAS_KEYINPUT
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.btnEnter);
            this.Controls.Add(this.btn0);
            this.Controls.Add(this.btn3);
            this.Controls.Add(this.btn2);
            this.Controls.Add(this.btn1);
            this.Controls.Add(this.btn6);
            this.Controls.Add(this.btn5);
            this.Controls.Add(this.btn4);
            this.Controls.Add(this.btn9);
            this.Controls.Add(this.btn8);
            this.Controls.Add(this.btn7);
            this.Controls.Add(this.btnClear);
            this.Controls.Add(this.btnEnd);
            this.Controls.Add(this.btnDelete);
            this.Controls.Add(this.btnBack);
            this.Controls.Add(this.btnRight);
            this.Controls.Add(this.btnDown);
            this.Controls.Add(this.btnLeft);
            this.Controls.Add(this.btnHome);
            this.Controls.Add(this.btnSpace);
            this.Controls.Add(this.btnMoveUp);
            this.Controls.Add(this.btnMoveDown);
            this.Controls.Add(this.btnUpper);
            this.Controls.Add(this.btnUp);
            this.Controls.Add(this.btnCOMMA);
            this.Controls.Add(this.btnM);
            this.Controls.Add(this.btnN);
            this.Controls.Add(this.btnB);
            this.Controls.Add(this.btnV);
            this.Controls.Add(this.btnC);
            this.Controls.Add(this.btnX);
            this.Controls.Add(this.btnZ);
            this.Controls.Add(this.btnL);
            this.Controls.Add(this.btnK);
            this.Controls.Add(this.btnJ);
            this.Controls.Add(this.btnH);
            this.Controls.Add(this.btnG);
            this.Controls.Add(this.btnF);
            this.Controls.Add(this.btnD);
            this.Controls.Add(this.btnS);
            this.Controls.Add(this.btnA);
            this.Controls.Add(this.btnP);
            this.Controls.Add(this.btnO);
            this.Controls.Add(this.btnI);
            this.Controls.Add(this.btnU);
            this.Controls.Add(this.btnY);
            this.Controls.Add(this.btnT);
            this.Controls.Add(this.btnR);
            this.Controls.Add(this.btnE);
            this.Controls.Add(this.btnW);
            this.Controls.Add(this.btnQ);
            this.Controls.Add(this.label1);
            this.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "U_BAS_KEYINPUT";
            this.Size = new System.Drawing.Size(926, 266);
            this.ResumeLayout(false);
        }

        #endregion 
    }
}
