/*
 * Modal numeric-entry dialog for a POS screen that collects a quantity, weight, price, other
 * number, four-digit password, check number or customer number and returns it through Result and
 * DialogResult. A constructor picks the input type, and QtyType loads the digit limit, decimal
 * places and display format for that type. Keypad clicks (btn_Click) and keyboard presses
 * (F_BAS_QTY_KeyPress) both append raw digits to G_Text, and txtQty_TextChanged redraws the box
 * from G_Text with implied decimals and an optional maximum check. A card swipe typed into the
 * form is parsed by a CardParser, and the card number is looked up in the employee tables to
 * return that employee's login password.
 */
namespace ZENMETOR.Util
{
    #region Using
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    using ZENMETOR.Util.BASE;
    using UChargePaymentAddIn.Controls;

    #endregion Using

    /// <summary>
    /// Callers read Result after ShowDialog returns; OK is ordinary entry, and Ignore means a card
    /// swipe supplied a password for a non-password input type.
    /// </summary>
    public class F_BAS_QTY : POSForm
    {
        #region Field

        /// <summary>
        /// 금액 출력 형식
        /// </summary>
        private string StrFormat;

        /// <summary>
        /// 수량 입력 타이틀
        /// </summary>
        private string G_MsgTitle;

        /// <summary>
        /// 아이콘
        /// </summary>
        private Image G_MsgIcon;

        /// <summary>
        /// 수량입력박스 최대 길이
        /// </summary>
        private int G_MaxLen;

        /// <summary>
        /// 소수점 길이
        /// </summary>
        private int G_Flen;

        /// <summary>
        /// 수량입력박스 포맷
        /// </summary>
        private string G_UpType;

        /// <summary>
        /// 수량입력폼 타입
        /// </summary>
        private BASQTY G_basqty;

        /// <summary>
        /// 입력칸이 비어있는지 체크 여부
        /// </summary>
        private bool G_EmptyChk = false;

        /// <summary>
        /// 기본값
        /// </summary>
        private double DefaultQty = 0;

        /// <summary>
        /// 최대값
        /// </summary>
        private double MaxQty = 0;

        /// <summary>
        /// 결과값
        /// </summary>
        private string ResultData;
        
        /// <summary>
        /// Holds the swipe's parse state between ParseTrack2 and Clear; its Track2SS and Track2ES
        /// sentinels decide when key presses are treated as card data.
        /// </summary>
        private CardParser m_cp = new CardParser();

        /// <summary>
        /// Mask character applied to txtQty only for BASQTY.PASSWORD; QtyType resets it to '\0' for
        /// every other type.
        /// </summary>
        private char PwStr = '*';

        /// <summary>
        /// Never assigned in this class, so it stays null and the null check in Dispose skips it.
        /// </summary>
        private IContainer components;
        private TextBox txtQty;
        private PictureBox pictureBox2;
        private PictureBox pictureBox1;
        private PictureBox picTitle;
        private Panel panel2;
        private PictureBox pictureBox3;
        private PictureBox pictureBox5;
        private PictureBox pictureBox6;
        private PictureBox pictureBox7;
        private PictureBox pictureBox4;
        private Panel panel1;
        /// <summary>
        /// On-screen keypad; its ClickEvent routes every key to btn_Click, which dispatches on the
        /// sender's Name.
        /// </summary>
        private U_BAS_NUMLOCK btnNum;
        private POSc1Button btnBack;
        #endregion Field

        #region Property

        /// <summary>
        /// 결과값
        /// </summary>
        public string Result
        {
            // Stays null when the dialog closes through btnClose, unless a password auto-accept or
            // a card swipe set it earlier.
            get
            {
                return this.ResultData;
            }

            set
            {
                this.ResultData = value;
            }
        }

        #endregion Property

        #region Construction

        /// <summary>
        ///  초기화
        /// </summary>
        /// <param name="M_MsgTitle">타이틀</param>
        /// <param name="Qty">입력타입</param>
        public F_BAS_QTY(string M_MsgTitle, BASQTY Qty)
        {
            // clsConfig.init must run before QtyType, which reads formats through
            // clsConfig.getformat.
            clsConfig.init();
            this.G_MsgTitle = M_MsgTitle;
            // InitializeComponent has to precede QtyType because QtyType writes to txtQty, which
            // is created here.
            this.InitializeComponent();
            this.QtyType(Qty);
            this.Focus();
        }

        /// <summary>
        /// 초기화
        /// </summary>
        /// <param name="M_MsgTitle">타이틀</param>
        /// <param name="Qty">입력타입</param>
        /// <param name="M_EmptyChk">입력칸이 비어있는지 체크 여부</param>
        public F_BAS_QTY(string M_MsgTitle, BASQTY Qty, bool M_EmptyChk)
        {
            clsConfig.init();
            this.G_MsgTitle = M_MsgTitle;
            this.InitializeComponent();
            this.QtyType(Qty);
            // Set after QtyType; only the btnOK case reads it, so the order here does not matter.
            this.G_EmptyChk = M_EmptyChk;
            this.Focus();
        }

        /// <summary>
        /// 초기화
        /// </summary>
        /// <param name="M_MsgTitle">타이틀</param>
        /// <param name="Qty">입력타입</param>
        /// <param name="bi">아이콘 타입</param>
        public F_BAS_QTY(string M_MsgTitle, BASQTY Qty, BASICON bi)
        {
            clsConfig.init();
            this.G_MsgTitle = M_MsgTitle;
            // FN_ICON only picks a resource image, so it can run before the controls exist.
            this.G_MsgIcon = this.FN_ICON(bi);
            this.InitializeComponent();
            this.QtyType(Qty);
            this.Focus();
        }

        /// <summary>
        /// 초기화
        /// </summary>
        /// <param name="M_MsgTitle">타이틀</param>
        /// <param name="Qty">입력타입</param>
        /// <param name="Default">기본값</param>
        public F_BAS_QTY(string M_MsgTitle, BASQTY Qty, int Default)
        {
            clsConfig.init();
            this.G_MsgTitle = M_MsgTitle;
            this.InitializeComponent();
            // Read in F_BAS_QTY_Load, which shows it formatted with StrFormat; zero means the box
            // starts empty.
            this.DefaultQty = Default;
            this.QtyType(Qty);
            this.Focus();
        }

        /// <summary>
        /// 초기화
        /// </summary>
        /// <param name="M_MsgTitle">타이틀</param>
        /// <param name="Qty">입력타입</param>
        /// <param name="Default">기본값</param>
        /// <param name="Max">최대값</param>
        public F_BAS_QTY(string M_MsgTitle, BASQTY Qty, double Default, double Max)
        {
            clsConfig.init();
            this.G_MsgTitle = M_MsgTitle;
            this.InitializeComponent();
            this.DefaultQty = Default;
            // Zero or less turns off the upper-bound check in txtQty_TextChanged.
            this.MaxQty = Max;
            this.QtyType(Qty);
            this.Focus();
        }

        /// <summary>
        /// 초기화
        /// </summary>
        /// <param name="M_MsgTitle">타이틀</param>
        /// <param name="Qty">입력타입</param>
        /// <param name="Default">기본값</param>
        /// <param name="bi">아이콘 타입</param>
        public F_BAS_QTY(string M_MsgTitle, BASQTY Qty, string Default, BASICON bi)
        {
            clsConfig.init();
            this.G_MsgTitle = M_MsgTitle;
            this.G_MsgIcon = this.FN_ICON(bi);
            this.InitializeComponent();
            this.DefaultQty = Convert.ToDouble(clsUtil.str2float(Default));
            this.QtyType(Qty);
            this.Focus();
        }

        #endregion Construction

        #region Global Function

        /// <summary>
        /// 아이콘 가져오기
        /// </summary>
        /// <param name="bb">아이콘 타입</param>
        /// <returns>Image</returns>
        private Image FN_ICON(BASICON bb)
        {
            // INFO gives the information icon; MSG and any other value fall back to the message
            // icon.
            switch (bb)
            {
                case BASICON.INFO:
                    return R_Resource.icon_information;
                case BASICON.MSG:
                    return R_Resource.icon_message;
                default:
                    return R_Resource.icon_message;
            }
        }

        /// <summary>
        /// 입력란 옵션 결정
        /// </summary>
        /// <param name="Qty">입력 타입</param>
        private void QtyType(BASQTY Qty)
        {
            // Cleared first so only the PASSWORD case masks the input.
            this.txtQty.PasswordChar = '\0';

            switch (Qty)
            {
                case BASQTY.PASSWORD:
                    // 비밀번호 입력
                    this.txtQty.PasswordChar = PwStr;
                    // btn_Click and txtQty_TextChanged accept the dialog as soon as G_Text reaches
                    // this length.
                    this.G_MaxLen = 4;
                    break;
                case BASQTY.QTY:
                    // 수량 입력
                    clsConfig.getformat(false, "100", out this.StrFormat, out this.G_MaxLen, out this.G_Flen, out this.G_UpType);
                    this.G_MaxLen = 3;
                    break;
                case BASQTY.WEIGHT:
                    // 중량(무게) 입력
                    clsConfig.getformat(false, "107", out this.StrFormat, out this.G_MaxLen, out this.G_Flen, out this.G_UpType);
                    break;
                case BASQTY.PRICE:
                    // 단가 입력
                    clsConfig.getformat(false, "101", out this.StrFormat, out this.G_MaxLen, out this.G_Flen, out this.G_UpType);
                    break;
                case BASQTY.ETC:
                    // 기타 입력
                    clsConfig.getformat(false, "106", out this.StrFormat, out this.G_MaxLen, out this.G_Flen, out this.G_UpType);
                    break;
                case BASQTY.CHECK_NUM:
                    // 수표번호 입력
                    this.StrFormat = null;
                    this.G_MaxLen = 13;
                    this.G_Flen = 0;
                    this.G_UpType = null;
                    break;
                case BASQTY.CUSTOMERINFO:
                    // 고객정보 입력
                    this.G_MaxLen = 16;
                    break;
            }

            this.txtQty.TextAlign = HorizontalAlignment.Right;
            // Remembered for the password auto-accept, the PRICE branch of the maximum check and
            // the empty-input message.
            this.G_basqty = Qty;
        }

        #endregion Global Function

        #region Event

        #region PictureBox Event

        /// <summary>
        /// Raw characters typed so far, without separators or decimal point; txtQty shows a
        /// formatted copy, and during a swipe this holds the card data.
        /// </summary>
        private string G_Text = "";

        /// <summary>
        /// Shared by every picTitle_Paint call instead of being created per paint.
        /// </summary>
        Font font = new Font("Arial", 11, FontStyle.Bold);
        StringFormat drawFormat = new StringFormat();

        /// <summary>
        /// 타이틀 바(그라데이션)
        /// </summary>
        private void picTitle_Paint(object sender, PaintEventArgs e)
        {
            PictureBox Src = (PictureBox)sender;
            Graphics g = e.Graphics;

            drawFormat.Alignment = StringAlignment.Near;

            // A title with a line break starts at (10,10) to fit two lines; a one-line title is
            // shifted to (40,20), clear of the 30x30 icon drawn at (5,10).
            if (G_MsgTitle.Contains("\n"))
                g.DrawString(G_MsgTitle, font, new SolidBrush(Color.White), new RectangleF(10f, 10f, Src.Width, Src.Height), drawFormat);
            else
                g.DrawString(G_MsgTitle, font, new SolidBrush(Color.White), new RectangleF(40f, 20f, Src.Width, Src.Height), drawFormat);

            if (G_MsgIcon != null)
            {
                g.DrawImage(G_MsgIcon, new Rectangle(5, 10, 30, 30));
            }
        }
        #endregion PictureBox Event

        #region Button Event

        /// <summary>
        /// Keypad and back button both land here; the sender's Name picks the action, and any name
        /// not listed is treated as a key whose Text is appended.
        /// </summary>
        private void btn_Click(object sender, EventArgs e)
        {
            Control Src = (Control)sender;

            switch (Src.Name)
            {
                case "btnClear":
                    // G_Text is emptied first so the TextChanged raised by the next line returns
                    // early.
                    this.G_Text = "";
                    this.txtQty.Text = "";
                    break;

                // OK returns the displayed text with commas removed, so an implied decimal point
                // stays: with G_Flen 2 and digits 1234 the box shows 12.34 and Result is "12.34";
                // a default shown by Load is returned when nothing was typed.
                case "btnOK":
                    // The empty check applies only when a constructor asked for it, and the dialog
                    // stays open after the message.
                    if (G_EmptyChk && this.txtQty.Text == "")
                    {
                        // 메시지 박스
                        this.ShowEmptyChkMsg();
                        return;
                    }

                    // 선택한 값이 없으면 0 리턴
                    if (this.txtQty.Text == "")
                        this.Result = "0";
                    else
                        this.Result = this.txtQty.Text.Replace(",", ""); ;

                    this.DialogResult = DialogResult.OK;
                    break;

                case "btnClose":
                    this.DialogResult = DialogResult.Cancel;
                    break;

                case "btnBack":
                    // Backspace shortens G_Text and redraws; the reassignment raises TextChanged,
                    // which reformats the shorter digits.
                    if (this.G_Text.Length > 0)
                    {
                        this.G_Text = this.G_Text.Substring(0, G_Text.Length - 1);
                        this.txtQty.Text = this.G_Text;
                        this.txtQty.Select(this.txtQty.TextLength, 0);
                    }

                    break;

                default:
                    if (this.G_Text.Length < this.G_MaxLen)
                    {
                        this.G_Text += Src.Text;
                        this.txtQty.Text = this.G_Text;
                        this.txtQty.Select(txtQty.TextLength, 0);

                        //비밀번호일 경우
                        if (this.G_basqty == BASQTY.PASSWORD && this.G_Text.Length == 4)
                        {
                            this.Result = this.txtQty.Text;
                            this.DialogResult = DialogResult.OK;
                        }
                    }
                    else
                    {
                        // Already full: a further key on a password entry accepts what was typed.
                        if (this.G_basqty == BASQTY.PASSWORD)
                        {
                            this.Result = this.txtQty.Text;
                            this.DialogResult = DialogResult.OK;
                        }
                    }

                    break;
            }
        }
        #endregion Button Event

        #region message box

        /// <summary>
        /// 수량값이 비어있을 경우 메시지 박스 사용
        /// </summary>
        private void ShowEmptyChkMsg()
        {
            // Message 1309 is always the first line; only PRICE adds 1709 as a second line, and
            // every other type shows it alone.
            string sMsg = clsConfig.getmsg("1309");
            string sMsg1 = "";

            switch (this.G_basqty)
            {
                case BASQTY.PRICE:
                    sMsg1 = clsConfig.getmsg("1709");
                    break;
                case BASQTY.QTY:
                    break;
                case BASQTY.WEIGHT:
                    break;
                case BASQTY.PASSWORD:
                    break;
                case BASQTY.CHECK_NUM:
                    break;
                case BASQTY.CUSTOMERINFO:
                    break;
                case BASQTY.ETC:
                    break;
            }

            // Shown modally and disposed by the using block before control returns to btn_Click.
            using (F_BAS_MESSAGE F_MSG = new F_BAS_MESSAGE(sMsg, sMsg1))
            {
                F_MSG.ShowDialog();
            }
        }
        #endregion

        #region Form Event

        /// <summary>
        /// 폼 로드 할때
        /// </summary>
        private void F_BAS_QTY_Load(object sender, EventArgs e)
        {
            this.btnNum.FBS = BorderStyle.None;

            // The default is written while G_Text is still empty, so TextChanged returns early and
            // keeps the formatted default; the first typed digit starts a new G_Text and replaces
            // it.
            if (this.DefaultQty != 0)
            {
                this.txtQty.Text = clsUtil.str2float(this.DefaultQty).ToString(this.StrFormat);
            }
            else
                this.txtQty.Text = "";


            this.txtQty.Focus();
        }

        private void txtQty_TextChanged(object sender, EventArgs e)
        {
            // An empty G_Text marks a change not driven by typed digits (designer text, the
            // default from Load, a clear), so nothing is checked or reformatted.
            if (this.G_Text == "")
                return;

            // Repeats the password acceptance of btn_Click so keyboard entry also closes the
            // dialog at four digits.
            if (G_Text.Length >= G_MaxLen)
            {
                if (G_basqty == BASQTY.PASSWORD)
                {
                    Result = txtQty.Text;
                    DialogResult = DialogResult.OK;
                    return;
                }

            }

            if (this.MaxQty > 0)
            {
                if (this.G_basqty == BASQTY.PRICE)
                {
                    // Digits are scaled by G_Flen implied decimals before comparing: with G_Flen 2
                    // and MaxQty 100, digits 10001 give 100.01 and the whole entry is cleared, not
                    // only the last digit.
                    if (Convert.ToDouble(this.G_Text) * Math.Pow(0.1, this.G_Flen) > this.MaxQty)
                    {
                        this.G_Text = "";
                        this.txtQty.Text = "";
                        return;
                    }
                }
                else
                {
                    // Same check for the other types, with the digits first passed through
                    // clsUtil.str2float.
                    if (Convert.ToDouble(clsUtil.str2float(this.G_Text)) * Math.Pow(0.1, this.G_Flen) > this.MaxQty)
                    {
                        this.G_Text = "";
                        this.txtQty.Text = "";
                        return;
                    }
                }
            }

            if (this.StrFormat != null && this.StrFormat != "")
            {
                // A '.' after the first position or any decimal places makes the digits a scaled
                // double; otherwise they are formatted as an Int64, so format "#,##0" turns 12345
                // into "12,345".
                int idx = StrFormat.LastIndexOf('.');
                if (idx > 0 || G_Flen > 0)
                {
                    double d = Convert.ToDouble(G_Text) * Math.Pow(0.1, this.G_Flen);
                    // The box is rebuilt from G_Text rather than its own text, so the TextChanged
                    // raised here formats the same digits to the same string.
                    txtQty.Text = String.Format("{0:" + StrFormat + "}", d);
                }
                else
                {
                    txtQty.Text = String.Format("{0:" + StrFormat + "}", Convert.ToInt64(G_Text));
                }

                // Keeps the caret at the end so further typing appends.
                txtQty.Select(txtQty.TextLength, 0);
            }
        }

        #region Key Event

private void F_BAS_QTY_KeyPress(object sender, KeyPressEventArgs e)
{
    // A key equal to the start sentinel, or any key once G_Text holds it, is card data: it is
    // appended to G_Text and kept out of the box; the | operator evaluates both sides.
    if (e.KeyChar.ToString() == this.m_cp.Track2SS | G_Text.IndexOf(this.m_cp.Track2SS) > -1)
    {
        this.Focus();
        this.G_Text += e.KeyChar.ToString();
        e.Handled = true;

        // The swipe counts as complete only when the end sentinel has arrived and Enter is
        // pressed.
        if (this.G_Text.IndexOf(this.m_cp.Track2ES) > -1 && e.KeyChar == '\r')
        {
            int rtn = -100;
            rtn = this.m_cp.ParseTrack2(this.G_Text);

            // 2 is the only parse result treated as success; any other value shows messages 1309
            // and 1744 and leaves G_Text as it is.
            if (rtn == 2)
            {
                // The card's PAN is replaced by the looked-up password and m_cp is cleared for the
                // next swipe; an empty lookup leaves G_Text empty and the dialog open.
                G_Text = GetEmpPWD(this.m_cp.PAN);
                this.m_cp.Clear();

                //비밀번호일 경우
                if (this.G_basqty == BASQTY.PASSWORD && G_Text.Length > 0)
                {
                    Result = G_Text;
                    this.DialogResult = DialogResult.OK;
                    return;
                }
                else if(G_Text.Length > 0)
                {
                    Result = G_Text;
                    this.DialogResult = DialogResult.Ignore;
                    return;
                }
            }
            else
            {
                using (F_BAS_MESSAGE F_MSG = new F_BAS_MESSAGE(clsConfig.getmsg("1309"), clsConfig.getmsg("1744")))
                {
                    F_MSG.ShowDialog();
                }
            }
        }
    }
    else
    {
        if (Char.IsNumber(e.KeyChar))
        {
            // Keyboard digits obey the same G_MaxLen limit as keypad keys; the press is swallowed
            // when the entry is full.
            if (this.G_Text.Length >= this.G_MaxLen)
            {
                e.Handled = true;
                return;
            }

            this.G_Text += e.KeyChar.ToString();
            // When the box has focus the key is not marked handled, so the box may take the
            // character itself and TextChanged then redraws from G_Text.
            if (!this.txtQty.Focused)
            {
                this.txtQty.Text = G_Text;
            }
            this.txtQty.Select(txtQty.TextLength, 0);
        }
        else if (e.KeyChar == 8)
        {
            // Backspace on an empty entry is swallowed.
            if (this.G_Text.Length <= 0)
            {
                e.Handled = true;
                return;
            }

            try
            {
                this.G_Text = this.G_Text.Substring(0, this.G_Text.Length - 1);
                e.Handled = true;
            }
            catch { }


            this.txtQty.Text = G_Text;
            this.txtQty.Select(txtQty.TextLength, 0);
        }
        else if (e.KeyChar == '\r')
        {
            // Enter returns raw G_Text, without the "0" for empty input or the decimal point btnOK
            // gives: digits 1234 with G_Flen 2 return "1234".
            this.Result = this.G_Text;
            this.DialogResult = DialogResult.OK;
        }
    }
}
        #endregion Key Event
        private void txtQty_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Lets only digits, backspace (8) and Enter (13) into the box itself; any other
            // character is swallowed.
            if (!Char.IsDigit(e.KeyChar) && e.KeyChar != 8 && e.KeyChar != 13)
            {
                e.Handled = true;
            }
        }

        #endregion Form Event

        #region User Control Event

        /// <summary>
        /// 벽류판에서 포커스 이동시
        /// </summary>
        private void btnNum_Enter(object sender, EventArgs e)
        {
            // Focus goes back to txtQty whenever the keypad or back button gains it, so keyboard
            // input keeps reaching the box.
            this.txtQty.Focus();
            this.txtQty.Select(txtQty.TextLength, 0);
        }

        #endregion User Control Event

        #endregion Event

        #region Method

        /// <summary>
        /// 사용 중인 리소스를 정리합니다.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }


        //해당 사원카드번호에 매칭되는 임직원 비밀번호 조회
        private string GetEmpPWD(string empCardNo)
        {
            string sSql;
            string empPWD = "";

             // The card number is put into the SQL text with single quotes doubled and null turned
             // into an empty string; only rows with E.HIDE = '0' match, and LOGINPW is the value
             // read.
             sSql = " SELECT ES.LOGINPW FROM EMPLOYEE E "
                  + "     JOIN EMPLOYEE_SECURITY ES ON E.EMPLOYEE_CODE = ES.EMPLOYEE_CODE " 
                  + " WHERE EMPLOYEE_CARD = '" + (empCardNo ?? string.Empty).Replace("'", "''") + "' AND E.HIDE = '0' ";
           
            empPWD = clsDBProcess.DBSelect(sSql);

            // A missing or empty result shows messages 5378 and 1745 and returns an empty string,
            // which the swipe path treats as no password.
            if (String.IsNullOrEmpty(empPWD))
            {
                using (F_BAS_MESSAGE addMSG = new F_BAS_MESSAGE(clsConfig.getmsg("5378"), clsConfig.getmsg("1745"), MsgBtn.OK))
                {
                    addMSG.ShowDialog();
                }

                return string.Empty;
            }

            return empPWD;
        }

        #endregion Method

        #region Windows Form Designer generated code

        /// <summary>
        /// The side panels and top and bottom pictures frame the form, picTitle is painted by
        /// picTitle_Paint, and the "123456" placed in txtQty here is replaced in F_BAS_QTY_Load.
        /// </summary>
        private void InitializeComponent()
        {
            this.txtQty = new TextBox();
            this.panel2 = new Panel();
            this.pictureBox3 = new PictureBox();
            this.pictureBox5 = new PictureBox();
            this.pictureBox6 = new PictureBox();
            this.panel1 = new Panel();
            this.pictureBox2 = new PictureBox();
            this.pictureBox7 = new PictureBox();
            this.pictureBox4 = new PictureBox();
            this.btnNum = new U_BAS_NUMLOCK();
            this.btnBack = new POSc1Button();
            this.pictureBox1 = new PictureBox();
            this.picTitle = new PictureBox();
            this.panel2.SuspendLayout();
            ((ISupportInitialize)(this.pictureBox3)).BeginInit();
            ((ISupportInitialize)(this.pictureBox5)).BeginInit();
            ((ISupportInitialize)(this.pictureBox6)).BeginInit();
            this.panel1.SuspendLayout();
            ((ISupportInitialize)(this.pictureBox2)).BeginInit();
            ((ISupportInitialize)(this.pictureBox7)).BeginInit();
            ((ISupportInitialize)(this.pictureBox4)).BeginInit();
            ((ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((ISupportInitialize)(this.picTitle)).BeginInit();
            this.SuspendLayout();
            // 
            // txtQty
            // 
            this.txtQty.CausesValidation = false;
            this.txtQty.Cursor = Cursors.No;
            this.txtQty.Font = new Font("Arial", 28F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.txtQty.Location = new Point(11, 65);
            this.txtQty.Name = "txtQty";
            this.txtQty.RightToLeft = RightToLeft.No;
            this.txtQty.Size = new Size(282, 50);
            this.txtQty.TabIndex = 24;
            this.txtQty.Text = "123456";
            this.txtQty.KeyPress += new KeyPressEventHandler(this.txtQty_KeyPress);
            this.txtQty.TextChanged += new EventHandler(this.txtQty_TextChanged);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.pictureBox3);
            this.panel2.Controls.Add(this.pictureBox5);
            this.panel2.Controls.Add(this.pictureBox6);
            this.panel2.Dock = DockStyle.Left;
            this.panel2.Location = new Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new Size(5, 529);
            this.panel2.TabIndex = 28;
            // 
            // pictureBox3
            // 
            this.pictureBox3.BackgroundImage = R_Resource.message_center_left;
            this.pictureBox3.BackgroundImageLayout = ImageLayout.Stretch;
            this.pictureBox3.Dock = DockStyle.Fill;
            this.pictureBox3.Location = new Point(0, 60);
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.Size = new Size(5, 448);
            this.pictureBox3.TabIndex = 8;
            this.pictureBox3.TabStop = false;
            // 
            // pictureBox5
            // 
            this.pictureBox5.BackgroundImage = R_Resource.message_top_left;
            this.pictureBox5.BackgroundImageLayout = ImageLayout.Stretch;
            this.pictureBox5.Dock = DockStyle.Top;
            this.pictureBox5.Location = new Point(0, 0);
            this.pictureBox5.Name = "pictureBox5";
            this.pictureBox5.Size = new Size(5, 60);
            this.pictureBox5.TabIndex = 9;
            this.pictureBox5.TabStop = false;
            // 
            // pictureBox6
            // 
            this.pictureBox6.BackgroundImage = R_Resource.message_bottom_left;
            this.pictureBox6.BackgroundImageLayout = ImageLayout.Stretch;
            this.pictureBox6.Dock = DockStyle.Bottom;
            this.pictureBox6.Location = new Point(0, 508);
            this.pictureBox6.Name = "pictureBox6";
            this.pictureBox6.Size = new Size(5, 21);
            this.pictureBox6.TabIndex = 10;
            this.pictureBox6.TabStop = false;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.pictureBox2);
            this.panel1.Controls.Add(this.pictureBox7);
            this.panel1.Controls.Add(this.pictureBox4);
            this.panel1.Dock = DockStyle.Right;
            this.panel1.Location = new Point(394, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(5, 529);
            this.panel1.TabIndex = 27;
            // 
            // pictureBox2
            // 
            this.pictureBox2.BackgroundImage = R_Resource.message_center_right;
            this.pictureBox2.BackgroundImageLayout = ImageLayout.Stretch;
            this.pictureBox2.Dock = DockStyle.Fill;
            this.pictureBox2.Location = new Point(0, 60);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new Size(5, 448);
            this.pictureBox2.TabIndex = 7;
            this.pictureBox2.TabStop = false;
            // 
            // pictureBox7
            // 
            this.pictureBox7.BackgroundImage = R_Resource.message_bottom_right;
            this.pictureBox7.BackgroundImageLayout = ImageLayout.Stretch;
            this.pictureBox7.Dock = DockStyle.Bottom;
            this.pictureBox7.Location = new Point(0, 508);
            this.pictureBox7.Name = "pictureBox7";
            this.pictureBox7.Size = new Size(5, 21);
            this.pictureBox7.TabIndex = 9;
            this.pictureBox7.TabStop = false;
            // 
            // pictureBox4
            // 
            this.pictureBox4.BackgroundImage = R_Resource.message_top_right;
            this.pictureBox4.BackgroundImageLayout = ImageLayout.Stretch;
            this.pictureBox4.Dock = DockStyle.Top;
            this.pictureBox4.Location = new Point(0, 0);
            this.pictureBox4.Name = "pictureBox4";
            this.pictureBox4.Size = new Size(5, 60);
            this.pictureBox4.TabIndex = 8;
            this.pictureBox4.TabStop = false;
            // 
            // btnNum
            // 
            this.btnNum.BackColor = Color.White;
            this.btnNum.FBS = BorderStyle.None;
            this.btnNum.Location = new Point(8, 119);
            this.btnNum.Name = "btnNum";
            this.btnNum.Size = new Size(384, 385);
            this.btnNum.TabIndex = 29;
            this.btnNum.TextCancel = "Cancel";
            this.btnNum.TextClose = "Close";
            this.btnNum.TextEtc = "00";
            this.btnNum.TextFinish = "Finish";
            this.btnNum.TextOk = "OK";
            this.btnNum.Enter += new EventHandler(this.btnNum_Enter);
            this.btnNum.ClickEvent += new EventHandler(this.btn_Click);
            // 
            // btnBack
            // 
            this.btnBack.CImage = null;
            this.btnBack.Font = new Font("Arial", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.btnBack.Image = R_Resource.arrow_blue;
            this.btnBack.ImageAlign = ContentAlignment.TopCenter;
            this.btnBack.IMGLOCK = true;
            this.btnBack.Location = new Point(297, 64);
            this.btnBack.Name = "btnBack";
            this.btnBack.Size = new Size(91, 52);
            this.btnBack.TabIndex = 30;
            this.btnBack.TagEx = null;
            this.btnBack.UseVisualStyleBackColor = true;
            this.btnBack.VisualStyleBaseStyle = C1.Win.C1Input.VisualStyle.Office2007Blue;
            this.btnBack.Enter += new EventHandler(this.btnNum_Enter);
            this.btnBack.Click += new EventHandler(this.btn_Click);
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackgroundImage = R_Resource.message_bottom_center;
            this.pictureBox1.BackgroundImageLayout = ImageLayout.Stretch;
            this.pictureBox1.Dock = DockStyle.Bottom;
            this.pictureBox1.Location = new Point(5, 508);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new Size(389, 21);
            this.pictureBox1.TabIndex = 25;
            this.pictureBox1.TabStop = false;
            // 
            // picTitle
            // 
            this.picTitle.BackgroundImage = R_Resource.message_top_center;
            this.picTitle.BackgroundImageLayout = ImageLayout.Stretch;
            this.picTitle.Dock = DockStyle.Top;
            this.picTitle.Location = new Point(5, 0);
            this.picTitle.Name = "picTitle";
            this.picTitle.Size = new Size(389, 60);
            this.picTitle.TabIndex = 26;
            this.picTitle.TabStop = false;
            this.picTitle.Paint += new PaintEventHandler(this.picTitle_Paint);
            // 
            // F_BAS_QTY
            // 
            this.AutoScaleDimensions = new SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.BackColor = Color.White;
            this.BackgroundImageLayout = ImageLayout.Stretch;
            this.ClientSize = new Size(399, 529);
            this.ControlBox = false;
            this.Controls.Add(this.btnBack);
            this.Controls.Add(this.btnNum);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.picTitle);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.txtQty);
            this.Font = new Font("Arial", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "F_BAS_QTY";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.KeyPress += new KeyPressEventHandler(this.F_BAS_QTY_KeyPress);
            this.Load += new EventHandler(this.F_BAS_QTY_Load);
            this.panel2.ResumeLayout(false);
            ((ISupportInitialize)(this.pictureBox3)).EndInit();
            ((ISupportInitialize)(this.pictureBox5)).EndInit();
            ((ISupportInitialize)(this.pictureBox6)).EndInit();
            this.panel1.ResumeLayout(false);
            ((ISupportInitialize)(this.pictureBox2)).EndInit();
            ((ISupportInitialize)(this.pictureBox7)).EndInit();
            ((ISupportInitialize)(this.pictureBox4)).EndInit();
            ((ISupportInitialize)(this.pictureBox1)).EndInit();
            ((ISupportInitialize)(this.picTitle)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion Windows Form Designer generated code
    }
}
