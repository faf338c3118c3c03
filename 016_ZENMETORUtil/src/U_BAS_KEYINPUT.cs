/*
 * An on-screen touch keyboard built from Labels: a letter and editing block plus a numeric pad,
 * where each key turns darker on mouse down and, on mouse up, either injects a keystroke into
 * whatever has input focus (through keybd_event or SendKeys) or moves focus among text boxes the
 * caller has registered. Callers register a POSMaskEdit list or a TextBox list with FN_TextBox,
 * which hooks each box's MouseDown and KeyPress. G_Focus holds the index of the current box, and
 * MoveUp, MoveDown and a multi-box Enter step through the list with wraparound. Every branch
 * checks txt_Box before txt_Box2, so a registered POSMaskEdit list takes priority over a TextBox
 * list.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Drawing;
using C1.Win.C1FlexGrid;
using System.Runtime.InteropServices;

namespace ZENMETOR.Util
{
    public partial class U_BAS_KEYINPUT : UserControl
    {
        // 입력 제한 여부 변수
        private bool noenter = false;
        /// <summary>
        /// When true, the numeric pad's Enter key does nothing, because btnNumKey_MouseUp returns
        /// before any other step; the default is false.
        /// </summary>
        public bool NoEnter
        {
            get
            {
                return noenter;
            }
            set
            {
                noenter = value;
            }
        }

        /// <summary>
        /// Matching is by the child's runtime type name, so only direct children whose type is
        /// named exactly Ctl3dPushButton are subscribed, and a control named btnUpper is always
        /// skipped.
        /// </summary>
        public event EventHandler ClickEvent
        {
            add
            {
                foreach (Control ctrl in this.Controls)
                {
                    if (ctrl.GetType().Name == "Ctl3dPushButton")
                    {
                        if (ctrl.Name != "btnUpper")
                        {
                            ctrl.Click += value;
                        }
                    }
                }
            }
            // Uses the same type-name and btnUpper filter as add, so a handler is detached from
            // the same set of controls it was attached to.
            remove
            {
                foreach (Control ctrl in this.Controls)
                {
                    if (ctrl.GetType().Name == "Ctl3dPushButton")
                    {
                        if (ctrl.Name != "btnUpper")
                        {
                            ctrl.Click -= value;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The 26 letter keys in A to Z order, filled in the constructor; the Upper toggle rewrites
        /// their Text to change case.
        /// </summary>
        private Label[] btnAlphabet;
        /// <summary>
        /// Registered POSMaskEdit targets; null until FN_TextBox is called with them.
        /// </summary>
        private POSMaskEdit[] txt_Box;
        /// <summary>
        /// Registered TextBox targets, used only while txt_Box is null.
        /// </summary>
        private TextBox[] txt_Box2;
        /// <summary>
        /// Index into whichever list is active; FN_Focus("") indexes with it directly, so it must
        /// stay between 0 and Length - 1.
        /// </summary>
        public int G_Focus = 0;

        public U_BAS_KEYINPUT()
        {
            InitializeComponent();
            // The order here is alphabetical, not the on-screen row order, and it only matters for
            // the case toggle.
            btnAlphabet = new Label[] { btnA, btnB, btnC, btnD, btnE, btnF, btnG, btnH, btnI, btnJ, btnK, btnL, btnM, btnN, btnO, btnP, btnQ, btnR, btnS, btnT, btnU, btnV, btnW, btnX, btnY, btnZ, };
            // With both lists null, Clear and Enter fall back to sending real keys instead of
            // working on boxes.
            txt_Box = null;
            txt_Box2 = null;
        }

        // 인수가 하나인 경우
        public void FN_TextBox(POSMaskEdit tb)
        {
            // Wraps the single box so the array overload does the hooking; this replaces any
            // earlier POSMaskEdit list.
            POSMaskEdit[] tmp = new POSMaskEdit[] { tb };
            this.FN_TextBox(tmp);
        }

        // 인수가 배열형태인 경우
        public void FN_TextBox(POSMaskEdit[] tb)
        {
            // Each call adds one more MouseDown and KeyPress handler pair to every box passed, so
            // registering the same box twice hooks it twice.
            this.txt_Box = tb;
            foreach (POSMaskEdit obj in this.txt_Box)
            {
                obj.MouseDown += new MouseEventHandler(p_MouseDown);
                obj.KeyPress += new KeyPressEventHandler(p_KeyPress);
            }
        }

        // 인수가 하나인 경우
        public void FN_TextBox(POSTextBox tb)
        {
            POSTextBox[] tmp = new POSTextBox[] { tb };
            // The array cast converts the POSTextBox array to TextBox[], so the call reaches the
            // TextBox[] overload.
            this.FN_TextBox((TextBox[])tmp);
        }

        // 통합한 경우 
        public void FN_TextBox(TextBox tb)
        {
            TextBox[] tmp = new TextBox[] { tb };
            this.FN_TextBox(tmp);
        }

        // 인수가 배열형태인 경우 
        public void FN_TextBox(TextBox[] tb)
        {
            // Only txt_Box2 is set; a POSMaskEdit list registered earlier is not cleared and keeps
            // priority.
            this.txt_Box2 = tb;
            foreach (TextBox obj in this.txt_Box2)
            {
                obj.MouseDown += new MouseEventHandler(p_MouseDown);
                obj.KeyPress += new KeyPressEventHandler(p_KeyPress);
            }
        }

        //텍스트박스의 엔터키를 막는다.
        private void p_KeyPress(object sender, KeyPressEventArgs e)
        {
            // 텍스트박스에서 발생하는 키 입력이라면
            if (e.KeyChar == (char)13)
            {
                // Char 13 is carriage return. Setting Handled stops single-line boxes from
                // processing it, while multi-line boxes keep it for new lines. KeyDown handlers
                // elsewhere still see the Enter key.
                TextBox tmptxt = (TextBox)sender;
                if (tmptxt.Multiline == false)
                {
                    e.Handled = true;
                }
            }
        }

        // 텍스트박스를 클릭할 시 포커스 처리해줌
        private void p_MouseDown(object sender, MouseEventArgs e)
        {
            // Records which registered box is focused when the user clicks one, so the navigation
            // keys start from there.
            this.FN_Focus();
        }

        // 직접적인 텍스트박스의 클릭을 감지하지 못할 시 포커스 처리해줌
        public void FN_Focus()
        {
            // Scans the active list for the box that reports Focused and stores its index; for
            // example, with three boxes and the second focused, G_Focus becomes 1. If none is
            // focused, G_Focus keeps its old value.
            if (txt_Box != null)
            {
                for (int i = 0; i <= txt_Box.GetLength(0) - 1; i++)
                {
                    if (txt_Box[i].Focused == true)
                    {
                        G_Focus = i;
                        return;
                    }
                }
            }
            else if (txt_Box2 != null)
            {
                for (int i = 0; i <= txt_Box2.GetLength(0) - 1; i++)
                {
                    if (txt_Box2[i].Focused == true)
                    {
                        G_Focus = i;
                        return;
                    }
                }
            }
        }

        // focus 이동 이벤트 처리
        public void FN_Focus(string btnname)
        {
            // An empty name refocuses the box at G_Focus. Any other name looks up a box by its
            // Name and also updates G_Focus. A name that matches no box changes nothing.
            if (txt_Box != null)
            {
                if (btnname == "")
                {
                    txt_Box[G_Focus].Focus();
                    // Putting the caret at the end with a zero-length selection makes the next
                    // injected characters append, not overwrite selected text.
                    txt_Box[G_Focus].Select(txt_Box[G_Focus].TextLength, 0);
                    return;

                }
                else
                {
                    for (int i = 0; i <= txt_Box.GetLength(0) - 1; i++)
                    {
                        if (txt_Box[i].Name == btnname)
                        {
                            G_Focus = i;
                            txt_Box[i].Focus();
                            txt_Box[i].Select(txt_Box[i].TextLength, 0);
                            return;
                        }
                    }
                }

            }
            else if (txt_Box2 != null)
            {
                if (btnname == "")
                {
                    txt_Box2[G_Focus].Focus();
                    txt_Box2[G_Focus].Select(txt_Box2[G_Focus].TextLength, 0);
                    return;

                }
                else
                {
                    for (int i = 0; i <= txt_Box2.GetLength(0) - 1; i++)
                    {
                        if (txt_Box2[i].Name == btnname)
                        {
                            G_Focus = i;
                            txt_Box2[i].Focus();
                            txt_Box2[i].Select(txt_Box2[i].TextLength, 0);
                            return;
                        }
                    }
                }
            }
        }

        // 버튼을 마우스로 누를 때, 백그라운드 컬러 변경
        private void btnKey_MouseDown(object sender, MouseEventArgs e)
        {
            // Pressed look for the letter and editing keys; the numeric pad uses its own colors.
            Label lbl = (Label)sender;
            lbl.BackColor = Color.DarkGray;
        }

        /// <summary>
        /// Passed as the second keybd_event argument. Each call in this file also passes 0 as the
        /// third argument and a reference to zero as the fourth.
        /// </summary>
        private byte KEYEVENTF_KEYDOWN = 0x0; // Key down flag
        private int zero = 0;

        // 버튼을 마우스로 누른 후 뗄 때, 백그라운드 컬러 변경 및 버튼에 해당하는 키 발생
        private void btnKey_MouseUp(object sender, MouseEventArgs e)
        {
            // The normal color is restored before the switch, so the key looks released even if
            // the injection below throws.
            Label lbl = (Label)sender;
            lbl.BackColor = Color.WhiteSmoke;
            // Any exception from injection or focus handling is caught and ignored, so, for
            // example, an out-of-range G_Focus makes the key do nothing.
            try
            {
                Label tmpbtn = (Label)sender;
                string tmpbtnname = tmpbtn.Name;

                // Keys are told apart by control Name. Named editing keys send virtual-key codes,
                // and every other key falls to the default case, which types its visible Text.
                switch (tmpbtnname)
                {
                    case "btnSpace":
                        U_BAS_KEYINPUT.Win32API.keybd_event((byte)Keys.Space, KEYEVENTF_KEYDOWN, 0, ref zero);
                        break;
                    case "btnBack":
                        U_BAS_KEYINPUT.Win32API.keybd_event((byte)Keys.Back, KEYEVENTF_KEYDOWN, 0, ref zero);
                        break;
                    // Steps forward with wraparound: with three boxes, G_Focus 2 becomes 0, and
                    // any other value goes up by one. The new box is then focused with its caret
                    // at the end.
                    case "btnMoveDown":
                        if (this.txt_Box != null)
                        {
                            if (G_Focus == this.txt_Box.GetLength(0) - 1)
                            {
                                G_Focus = 0;
                            }
                            else
                            {
                                G_Focus = G_Focus + 1;
                            }
                            this.FN_Focus("");
                        }
                        else if (this.txt_Box2 != null)
                        {
                            if (G_Focus == this.txt_Box2.GetLength(0) - 1)
                            {
                                G_Focus = 0;
                            }
                            else
                            {
                                G_Focus = G_Focus + 1;
                            }
                            this.FN_Focus("");
                        }
                        break;
                    // Steps backward with wraparound: with three boxes, G_Focus 0 becomes 2, and
                    // any other value goes down by one.
                    case "btnMoveUp":
                        if (this.txt_Box != null)
                        {
                            if (G_Focus == 0)
                            {
                                G_Focus = this.txt_Box.GetLength(0) - 1;
                            }
                            else
                            {
                                G_Focus = G_Focus - 1;
                            }
                            this.FN_Focus("");
                        }
                        else if (this.txt_Box2 != null)
                        {
                            if (G_Focus == 0)
                            {
                                G_Focus = this.txt_Box2.GetLength(0) - 1;
                            }
                            else
                            {
                                G_Focus = G_Focus - 1;
                            }
                            this.FN_Focus("");
                        }
                        break;
                    // With no registered boxes it sends the Clear virtual key. Otherwise it
                    // empties the Text of the registered box found below.
                    case "btnClear":
                        if ((this.txt_Box == null) && (this.txt_Box2 == null))
                        {
                            U_BAS_KEYINPUT.Win32API.keybd_event((byte)Keys.Clear, KEYEVENTF_KEYDOWN, 0, ref zero);
                        }
                        else
                        {
                            // Refreshes G_Focus from the actually focused box first; if none is
                            // focused, the last stored index is cleared.
                            this.FN_Focus();

                            if (this.txt_Box != null)
                            {
                                this.txt_Box[G_Focus].Text = "";
                            }
                            else if (this.txt_Box2 != null)
                            {
                                this.txt_Box2[G_Focus].Text = "";
                            }
                        }

                        break;
                    case "btnUp":
                        U_BAS_KEYINPUT.Win32API.keybd_event((byte)Keys.Up, KEYEVENTF_KEYDOWN, 0, ref zero);
                        break;
                    case "btnDown":
                        U_BAS_KEYINPUT.Win32API.keybd_event((byte)Keys.Down, KEYEVENTF_KEYDOWN, 0, ref zero);
                        break;
                    case "btnLeft":
                        U_BAS_KEYINPUT.Win32API.keybd_event((byte)Keys.Left, KEYEVENTF_KEYDOWN, 0, ref zero);
                        break;
                    case "btnRight":
                        U_BAS_KEYINPUT.Win32API.keybd_event((byte)Keys.Right, KEYEVENTF_KEYDOWN, 0, ref zero);
                        break;
                    case "btnDelete":
                        U_BAS_KEYINPUT.Win32API.keybd_event((byte)Keys.Delete, KEYEVENTF_KEYDOWN, 0, ref zero);
                        break;
                    case "btnHome":
                        U_BAS_KEYINPUT.Win32API.keybd_event((byte)Keys.Home, KEYEVENTF_KEYDOWN, 0, ref zero);
                        break;
                    case "btnEnd":
                        U_BAS_KEYINPUT.Win32API.keybd_event((byte)Keys.End, KEYEVENTF_KEYDOWN, 0, ref zero);
                        break;
                    // A null Tag or "0" means the letters show uppercase. Pressing switches them
                    // to lowercase, stores "1" and keeps the key dark as a latched state. The
                    // designer wires only MouseUp for btnUpper, so this branch is the only place
                    // its dark color is set.
                    case "btnUpper":
                        if ((btnUpper.Tag == null) || (btnUpper.Tag.ToString() == "0"))
                        {
                            btnUpper.BackColor = Color.DarkGray;
                            btnUpper.Tag = "1";
                            foreach (Label tmp in btnAlphabet)
                            {
                                tmp.Text = tmp.Text.ToLower();
                            }
                        }
                        else
                        {
                            btnUpper.BackColor = Color.WhiteSmoke;
                            btnUpper.Tag = "0";
                            foreach (Label tmp in btnAlphabet)
                            {
                                tmp.Text = tmp.Text.ToUpper();
                            }
                        }
                        break;
                    // Covers the letter keys and the comma. Because the label text follows the
                    // Upper toggle, SendKeys types the case that is shown.
                    default:
                        SendKeys.Send(tmpbtn.Text);
                        break;
                }
            }
            catch { }
        }

        // 숫자 버튼을 마우스로 누를 때, 백그라운드 컬러 변경
        private void btnNumKey_MouseDown(object sender, MouseEventArgs e)
        {
            // Pressed look for the numeric pad keys.
            Label lbl = (Label)sender;
            lbl.BackColor = Color.SteelBlue;
        }

        // 숫자 버튼을 마우스로 누른 후 뗄 때, 백그라운드 컬러 변경 및 버튼에 해당하는 키 입력
        private void btnNumKey_MouseUp(object sender, MouseEventArgs e)
        {
            Label lbl = (Label)sender;
            lbl.BackColor = Color.LightSkyBlue;
            try
            {
                Label tmpbtn = (Label)sender;
                string tmpbtnname = tmpbtn.Name;
                // Digits go through the default case; Enter is the only special key on the pad.
                switch (tmpbtnname)
                {
                    case "btnEnter":
                        // NoEnter blocks Enter entirely, including focus stepping.
                        if (noenter == true)
                        {
                            return;
                        }
                        else if ((txt_Box != null && txt_Box.GetLength(0) <= 1) ||
                                (txt_Box2 != null && txt_Box2.GetLength(0) <= 1) ||
                                (txt_Box == null && txt_Box2 == null))
                        {
                            // With zero or one registered box, Enter is sent as a real key. In a
                            // registered single-line box, p_KeyPress then swallows the resulting
                            // carriage-return character.
                            U_BAS_KEYINPUT.Win32API.keybd_event((byte)Keys.Enter, KEYEVENTF_KEYDOWN, 0, ref zero);
                        }
                        else
                        {
                            // With two or more boxes, Enter moves to the next box like MoveDown:
                            // for example, with four boxes G_Focus 3 becomes 0, and 1 becomes 2.
                            if (G_Focus == (this.txt_Box != null ? this.txt_Box.GetLength(0) : this.txt_Box2.GetLength(0)) - 1)
                            {
                                G_Focus = 0;
                            }
                            else
                            {
                                G_Focus = G_Focus + 1;
                            }
                            this.FN_Focus("");
                        }
                        break;
                    default:
                        SendKeys.Send(tmpbtn.Text);
                        break;
                }
            }
            catch { }
        }

        /// <summary>
        /// User32 P/Invoke declarations. This file calls only the first keybd_event overload; the
        /// constants are standard window message and ShowWindow values.
        /// </summary>
        public class Win32API
        {
            #region [DLLImport]
            public const int SW_SHOW = 1;
            public const int SW_MINIMIZE = 6;
            #region [[Virtual Key발생에 대한 원도우즈 메시지]]
            /// <summary>
            /// focus를 설정
            /// </summary>
            public const int WM_SETFOCUS = 0x007;
            /// <summary>
            /// form을 닫음 
            /// </summary>
            public const int WM_CLOSE = 0x0010;
            /// <summary>
            /// 키가 눌렸음을 전달
            /// </summary>
            public const int WM_KEYDOWN = 0x100;
            /// <summary>
            /// 키보드 입력 시 발생
            /// </summary>
            public const int WM_CHAR = 0x0102;

            /// <summary>
            /// Both overloads bind to the same user32 keybd_event export with different managed
            /// parameter lists; only this first form matches the calls above.
            /// </summary>
            [DllImport("user32.dll")]
            public static extern void keybd_event(byte bVk, byte bScan, int swFlags, ref int dwExtraInfo);
            [DllImport("user32.dll")]
            public static extern void keybd_event(IntPtr hWnd, byte bVk, byte bScan, int dwFlags);

            [DllImport("User32.dll")]
            public static extern int SendMessage(IntPtr hWnd, int Msg, int wParam, int lParam);
            #endregion

            #region [포커스강제이동]
            [DllImport("user32.dll")]
            public static extern int FindWindow(string lpClassName, string lpWindowName);

            [DllImport("user32.dll")]
            public static extern void SetForegroundWindow(IntPtr hWnd);
            #endregion

            [DllImport("user32.dll")]
            private static extern void SetKeyboardState(byte[] keyState);

            #region [ShowWindow]
            [DllImport("user32.dll")]
            public static extern bool ShowWindow(IntPtr hwnd, int nCmdShow);
            #endregion
            #endregion
        }
    }
}
