/*
 * Base form for point-of-sale screens that fills control text from message codes, styles grids and
 * routes the Enter and F1 keys. On Load it walks the whole control tree and replaces captions with
 * clsConfig.getmsg lookups of each control's Tag, splitting '|'-separated Tags into combo items,
 * grid column captions or tab titles, then may add the NTEP banner. On Shown it restyles every
 * POSGrid it reaches. With KeyPreview on, Form_KeyDown sees keys before the focused control and
 * either calls the virtual ExecHelp and POPEditing hooks that subclasses override or moves focus
 * onward.
 */
using C1.Win.C1FlexGrid;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace ZENMETOR.Util
{
    public class POSForm : Form
    {
        /// <summary>
        /// False unless the overloaded constructor passes true, so the banner and the training
        /// window appear only on forms built that way.
        /// </summary>
        private bool m_bApplyNTEP;

        private IContainer components;

        /// <summary>
        /// Win32 GetFocus returns the handle of the window holding keyboard focus on the calling
        /// thread, or zero when there is none.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "GetFocus", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        internal static extern IntPtr GetFocus();

        /// <summary>
        /// Training window opened by SetTrainingMode just to the right of this form.
        /// </summary>
        public ZENMETOR.Util.BASE.F_BAS_TRAINING ftr;
        public POSForm()
        {
            InitializeComponent();
            // These styles make all painting go through WM_PAINT into an off-screen buffer, so
            // redraws don't flicker; UpdateStyles applies them to the existing handle.
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
            this.UpdateStyles();
        }

        /// <summary>
        /// Chains to the default constructor first, so components exist before the flag is stored;
        /// the flag is read only in Load and SetTrainingMode.
        /// </summary>
        public POSForm(bool _bApplyNTEP) : this()
        {
            m_bApplyNTEP = _bApplyNTEP;
        }

        /// <summary>
        /// Shown fires after Load, so grids already carry their translated captions when they are
        /// styled here.
        /// </summary>
        private void POSForm_Shown(object sender, EventArgs e)
        {
            InitFormGrids(this);
        }

        private void Form_Paint(object sender, PaintEventArgs e)
        {
        }

        /// <summary>
        /// Descends only into controls that are not POSGrid, so controls nested inside a grid are
        /// never searched; a null parent does nothing.
        /// </summary>
        private static void InitFormGrids(Control parent)
        {
            if (parent != null)
            {
                POSGrid grd;

                foreach (Control ctrl in parent.Controls)
                {
                    if (ctrl is POSGrid)
                    {
                        grd = ctrl as POSGrid;

                        grd.VisualStyle = VisualStyle.Office2007Silver;
                        grd.BRightSearch = true;
                    }
                    else if (ctrl.HasChildren)
                    {
                        InitFormGrids(ctrl);
                    }
                }
            }
        }

        /// <summary>
        /// Checks run in order: multiline text boxes keep Enter for new lines, a POSTextBox with a
        /// non-empty BASDCODE turns Enter or F1 into help, a POSGrid in KeyActionEnum.None turns
        /// Enter into POPEditing, and any other Enter moves focus on.
        /// </summary>
        private void Form_KeyDown(object sender, KeyEventArgs e)
        {
            Control ctrl = this.GetFocusControl();

            if (ctrl == null) return;

            // Exact type comparison, so a class derived from POSTextBox skips this branch and
            // falls through to the generic Enter handling.
            if (ctrl.GetType() == typeof(POSTextBox))
            {
                if (((POSTextBox)ctrl).Multiline) return;

                if (((POSTextBox)ctrl).BASDCODE != "")
                {
                    if (e.KeyCode == Keys.Return || e.KeyCode == Keys.F1)
                    {
                        POSTextBox tmpTXT = (POSTextBox)ctrl;
                        // A local copy is needed because ref requires a variable; any reference
                        // ExecHelp assigns back is not used afterwards.
                        this.ExecHelp(ref tmpTXT, tmpTXT.BASDCODE, e);
                        e.Handled = true;
                        return;
                    }
                }
            }

            // A single-line RichTextBox falls through to the focus move below.
            if (ctrl.GetType() == typeof(RichTextBox))
            {
                if (((RichTextBox)ctrl).Multiline) return;
            }

            if (ctrl.GetType() == typeof(POSGrid))
            {
                POSGrid grd = (POSGrid)ctrl;

                // MoveDown and MoveAcross leave Enter to the generic handling below, which moves
                // focus out of the grid.
                switch (grd.KeyActionEnter)
                {
                    case KeyActionEnum.None:
                        if (e.KeyCode == Keys.Return)
                        {
                            this.POPEditing(grd);
                            e.Handled = true;
                            return;
                        }
                        break;
                    case KeyActionEnum.MoveDown:
                    case KeyActionEnum.MoveAcross:
                    default:
                        break;
                }
            }

            if (e.KeyCode == Keys.Return)
            {
                // Forward, tab-stop controls only, nested controls included, wrapping to the first
                // after the last.
                this.SelectNextControl(ctrl, true, true, true, true);
                e.Handled = true;
            }
        }

        /// <summary>
        /// Empty hook; even so the key is consumed, because the caller sets Handled and returns
        /// after calling it.
        /// </summary>
        public virtual void ExecHelp(ref POSTextBox ctl, string code, KeyEventArgs e)
        {
        }

        /// <summary>
        /// Empty hook; Enter on a grid in KeyActionEnum.None is consumed whether or not a subclass
        /// overrides this.
        /// </summary>
        public virtual void POPEditing(POSGrid grd) { }

        private void POSForm_Load(object sender, EventArgs e)
        {
            // Runs before SetNTEP, so the banner labels added later are not translated.
            GetAllControls();

            if (this.Tag != null)this.Text = clsConfig.getmsg(this.Tag.ToString());

            SetNTEP();
        }

        /// <summary>
        /// Each branch compares exact types, and every loop stops silently at its first failure.
        /// For example, Tag "A|B|C" on a POSGrid with two columns sets the captions of Cols[0] and
        /// Cols[1], and the exception at index 2 is swallowed. A POSComboBox with a null or empty
        /// Tag calls init instead of adding items.
        /// </summary>
        private void GetControls(Control ctl)
        {
            if (ctl.GetType() == typeof(Label) || ctl.GetType() == typeof(POSCheckBox) ||
                 ctl.GetType() == typeof(CheckBox) || ctl.GetType() == typeof(Button) ||
                 ctl.GetType() == typeof(POSButton) || ctl.GetType() == typeof(POSCHKButton) ||
                 ctl.GetType() == typeof(RadioButton) || ctl.GetType() == typeof(POSRadioButton) ||
                 ctl.GetType() == typeof(GroupBox) || ctl.GetType() == typeof(POSc1Button) ||
                 ctl.GetType() == typeof(POSLabel) || ctl.GetType() == typeof(Ctl3d.Ctl3dCheckBox) ||
                 ctl.GetType() == typeof(Ctl3d.Ctl3dLabel) || ctl.GetType() == typeof(C1.Win.C1Input.C1Button) ||
                 ctl.GetType() == typeof(Ctl3d.Ctl3dRadioButton) || ctl.GetType() == typeof(Ctl3d.Ctl3dPushButton) ||
                 ctl.GetType() == typeof(System.Windows.Forms.ToolStripDropDownButton))
            {
                if (ctl.Tag != null && ctl.Tag.ToString() != "")
                {
                    try
                    {
                        ctl.Text = clsConfig.getmsg(ctl.Tag.ToString());
                    }
                    catch
                    {
                    }
                }
            }
            else if (ctl.GetType() == typeof(POSComboBox))
            {
                if (ctl.Tag != null)
                {
                    if (ctl.Tag.ToString() != "")
                    {
                        try
                        {
                            string[] setMsgCodes = ctl.Tag.ToString().Split('|');
                            for (int i = 0; i < setMsgCodes.Length; i++)
                            {
                                ((POSComboBox)ctl).Items.Add(clsConfig.getmsg(setMsgCodes[i]));
                            }
                        }
                        catch
                        {
                        }
                    }
                    else
                    {
                        ((POSComboBox)ctl).init();
                    }
                }
                else
                {
                    ((POSComboBox)ctl).init();
                }
            }
            else if (ctl.GetType() == typeof(POSGrid))
            {
                try
                {
                    // A null Tag throws here and is swallowed, leaving the designer captions;
                    // AutoSizeCols and InitSubTotalStyle still run because they sit outside the
                    // try.
                    string[] setMsgCodes = ctl.Tag.ToString().Split('|');
                    for (int i = 0; i < setMsgCodes.Length; i++)
                    {
                        ((POSGrid)ctl).Cols[i].Caption = clsConfig.getmsg(setMsgCodes[i]);
                    }
                }
                catch
                {
                }

                if (((POSGrid)ctl).UseAutoSizeCol)
                {
                    ((POSGrid)ctl).AutoSizeCols();
                }

                ((POSGrid)ctl).InitSubTotalStyle(false);
            }
            else if (ctl.GetType() == typeof(C1.Win.C1FlexGrid.C1FlexGrid))
            {
                try
                {
                    string[] setMsgCodes = ctl.Tag.ToString().Split('|');
                    for (int i = 0; i < setMsgCodes.Length; i++)
                    {
                        ((C1.Win.C1FlexGrid.C1FlexGrid)ctl).Cols[i].Caption = clsConfig.getmsg(setMsgCodes[i]);
                    }
                }
                catch
                {
                }
            }
            else if (ctl.GetType() == typeof(TabControl))
            {
                try
                {
                    string[] setMsgCodes = ctl.Tag.ToString().Split('|');
                    for (int i = 0; i < setMsgCodes.Length; i++)
                    {
                        ((TabControl)ctl).TabPages[i].Text = clsConfig.getmsg(setMsgCodes[i]);
                    }
                }
                catch { }
            }

            // Recursion runs for every control whichever branch matched, so labels inside group
            // boxes, tab pages and grids are translated too.
            foreach (Control ctrl in ctl.Controls)
            {
                GetControls(ctrl);
            }
        }

        private void GetAllControls()
        {
            foreach (Control ctrl in this.Controls)
            {
                GetControls(ctrl);
            }
        }

        /// <summary>
        /// Returns null when no window on this thread has focus or the handle does not belong to a
        /// WinForms control.
        /// </summary>
        protected Control GetFocusControl() // 포커스를 억기.
        {
            Control ctrl = null;
            IntPtr hwnd = POSForm.GetFocus();
            if (hwnd != IntPtr.Zero)
            {
                ctrl = Control.FromHandle(hwnd);
            }
            return ctrl;
        }

        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams cp = base.CreateParams;
                return cp;
            }
        }

        private void SetNTEP()
        {
            // Both the global configuration flag and the per-form constructor flag must be set.
            if (clsConfig.UsedNTep && m_bApplyNTEP)
            {
                Panel pal = new Panel();
                pal.Location = new Point(0, 0); ;
                // Width is read once at load time, and lbl2 is placed 120 pixels from that right
                // edge; nothing docks or anchors the panel.
                pal.Size = new Size(this.Width, 22);
                pal.BackColor = Color.DarkBlue;
                Label lbl = new Label();
                lbl.Text = "Mod : Sample Restaurant  Ver. " + clsConfig.ApplicationProductVersion + " : CC 10-037";
                lbl.ForeColor = Color.White;
                lbl.Font = new Font("Arial", 9, FontStyle.Bold);
                lbl.BackColor = Color.Transparent;
                lbl.Location = new Point(20, 2);
                lbl.AutoSize = true;

                Label lbl2 = new Label();
                lbl2.Text = "Sample Systems Co.";
                lbl2.ForeColor = Color.White;
                lbl2.BackColor = Color.Transparent;
                lbl2.Font = new Font("Arial", 9, FontStyle.Bold);
                lbl2.Location = new Point(this.Width - 120, 2);
                lbl2.AutoSize = true;

                pal.Controls.Add(lbl);
                pal.Controls.Add(lbl2);
                this.Controls.Add(pal);

                // Added last at the top-left, so BringToFront puts the 22-pixel strip above any
                // controls that overlap it.
                pal.BringToFront();
            }
        }

        protected void SetTrainingMode()
        {
            if (clsUtil.IsTrainnig && m_bApplyNTEP)
            {
                Point _pt;
                // Example: a form at (100, 50) that is 800 wide opens the training window at (900,
                // 50), owned by this form.
                _pt = new Point(Location.X + this.Width, Location.Y);
                ftr = new ZENMETOR.Util.BASE.F_BAS_TRAINING(_pt);
                ftr.Show(this);
            }
            else
            {
                // Hide, Close and Dispose run only when a training window was created earlier.
                if (ftr != null)
                {
                    ftr.Hide();
                    ftr.Close();
                    ftr.Dispose();
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }



        /// <summary>
        /// KeyPreview must stay true, or Form_KeyDown would miss keys aimed at the focused child
        /// control.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // POSForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(250, 296);
            this.DoubleBuffered = true;
            this.KeyPreview = true;
            this.Name = "POSForm";
            this.Load += new System.EventHandler(this.POSForm_Load);
            this.Shown += new System.EventHandler(this.POSForm_Shown);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.Form_Paint);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Form_KeyDown);
            this.ResumeLayout(false);

        }

    }
}
