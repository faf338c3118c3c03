/*
 * A hidden form that owns the notification-area icon and runs the mailing loop. OnLoad calls
 * Control_Init, which wires the icon click, starts a background thread running DeamonThread and
 * hides the form. DeamonThread awaits Logic.StartLogic in an endless loop, then waits 30 or 60
 * seconds unless IsForceExcute cuts the wait short. Logic reports progress by setting Status,
 * Title and Message and calling ShowBalloonTip, which moves onto the UI thread through Invoke.
 */
using Retail.Object;
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Retail.Util;

namespace AutoMailSenderApp
{
    public partial class frmDeamon : Form
    {
        #region Members
        /// <summary>
        /// A background thread, so it does not keep the process alive when the form closes.
        /// </summary>
        Thread m_Thread;

        /// <summary>
        /// Only SystemError gives an error icon; Success after a pass lengthens the wait in
        /// DeamonThread.
        /// </summary>
        public enum E_Status
        {
            None,
            Start,
            Success,
            SystemError
        }

        #endregion

        #region Constructors and Destructors
        public frmDeamon()
        {
            try
            {
                InitializeComponent();
            }
            catch
            {
                throw;
            }
        }
        #endregion

        #region Properties
        public E_Status Status { get; set; }
        /// <summary>
        /// The flag is stored as text and read back through ConvertUtil; setting IsForceExcute to
        /// true ends the current wait in DeamonThread early.
        /// </summary>
        public object ForceExcute { get; set; } = "0";

        public bool IsForceExcute
        {
            get { return ConvertUtil.Instance.ToBoolean(this.ForceExcute); }
            set
            {
                lock(this.ForceExcute)
                {
                    this.ForceExcute = ConvertUtil.Instance.ToBoolString(value);
                }
            }
        }

        public string Title { get; set; } = string.Empty;
        public string Message { get; set; } = string.Empty;

        #endregion

        #region Methods

        #region Create events
        private void Create_Events()
        {
            try
            {
                this.notifyIcon1.Click += new System.EventHandler(this.notifyIcon1_Click);
            }
            catch
            {
                throw;
            }
        }

        #endregion

        #region Other Methods

        /// <summary>
        /// Starts the mailing loop on its own thread so the UI thread stays free to show balloons.
        /// </summary>
        private void Control_Init()
        {
            try
            {
                this.Create_Events();

                m_Thread = new Thread(DeamonThread);
                m_Thread.IsBackground = true;
                m_Thread.Start();

                // Moves the form far off-screen and hides it, so only the tray icon is seen.
                this.Top = -9999999;
                this.Hide();
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// After its first await, the rest of this method continues on a thread-pool thread, since
        /// the new thread has no synchronization context. All UI work therefore goes through
        /// ShowBalloonTip's Invoke.
        /// </summary>
        private async void DeamonThread()
        {
            try
            {
                Status = E_Status.Start;
                Title = LoginLanguage.Instance.GetValue("7816");
                Message = LoginLanguage.Instance.GetValue("6241");
                ShowBalloonTip();

                // Gives the start-up balloon a second before the first pass.
                await Task.Delay(1000);

                // Shows the error balloon only once in a run of consecutive failures; a successful
                // pass clears it.
                bool showToolTipError = false;

                while (true)
                {
                    try
                    {
                        await Logic.Instance.StartLogic();
                        showToolTipError = false;
                    }
                    catch (Exception ex)
                    {
                        this.Title = LoginLanguage.Instance.GetValue("6242");
                        this.Message = ex.Message;

                        if (!showToolTipError)
                            ShowBalloonTip();
                        showToolTipError = true;
                    }

                    // The wait below is 100 sleeps of this many ms: 60 s after a Success status
                    // and 30 s otherwise, including the initial Start status.
                    int timeout = Status == E_Status.Success ? 600 : 300;

                    // To test sending Group
                    if (Program.IsTestSend_GroupCode)
                    {
                        // A test send ends the program after a single pass.
                        Program.ShutDown();
                    }

                    // Report Splash
                    try
                    {
                        Program.SplashData();
                    }
                    catch (Exception exx)
                    {
                        Log.ErrorLog(exx.ToString());
                    }

                    // IsForceExcute is checked before every sleep, so a forced run starts within
                    // one sleep step.
                    for (int i = 0; i < 100; i++)
                    {
                        if (IsForceExcute)
                            break;

                        Thread.Sleep(timeout);
                    }
                    // Cleared so the next cycle waits the full time again, followed by a fixed
                    // one-second pause.
                    IsForceExcute = false;
                    Thread.Sleep(1000);
                }
            }
            catch (Exception ex)
            {
                // Reached only if something escapes the loop, which ends the cycle for good.
                Log.ErrorLog(ex.ToString());

                // To test sending Group
                if (Program.IsTestSend_GroupCode)
                {
                    Program.ShutDown();
                }
            }
        }

        /// <summary>
        /// Invoke runs the update on the UI thread because callers run on background threads. The
        /// icon is recreated each time, its icon type is chosen by Status, and the balloon is shown
        /// with a 5000 ms timeout.
        /// </summary>
        public void ShowBalloonTip()
        {
            try
            {
                this.Invoke((MethodInvoker)delegate
                {
                    ReinitiateBallonTip();

                    this.notifyIcon1.BalloonTipIcon = this.Status == E_Status.SystemError ? ToolTipIcon.Error : ToolTipIcon.Info;
                    this.notifyIcon1.BalloonTipTitle = this.Title;
                    this.notifyIcon1.BalloonTipText = this.Message;
                    this.notifyIcon1.ShowBalloonTip(5000);
                });
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Removes the tray icon; any failure, for example during shutdown, is ignored.
        /// </summary>
        public void HideBallonTip()
        {
            try
            {
                this.Invoke((MethodInvoker)delegate
                {
                    /// Somehow this only removes its  existance from the Notification Area 
                    this.notifyIcon1.Visible = false;
                    this.notifyIcon1.Dispose();
                });
            }
            catch
            {
            }
        }

        // somehow the old ones remain and you need to close them
        // re initiation of BallonTip gets rid of its trace
        private void ReinitiateBallonTip()
        {
            // Disposing the old icon removes it from the notification area; the new one reuses the
            // same resource icon.
            this.notifyIcon1.Visible = false;
            this.notifyIcon1.Dispose();

            this.notifyIcon1 = new System.Windows.Forms.NotifyIcon(this.components);
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmDeamon));
            this.notifyIcon1.Icon = ((System.Drawing.Icon)(resources.GetObject("notifyIcon1.Icon")));
            this.notifyIcon1.Visible = true;
            // The handler must be attached again, because Create_Events wired only the icon
            // replaced here.
            this.notifyIcon1.Click += new System.EventHandler(this.notifyIcon1_Click);
        }

        #endregion

        #region Overrides

        protected override void OnLoad(EventArgs e)
        {
            try
            {
                base.OnLoad(e);
                // Starts the mailing thread once the form is loading, which also guarantees a
                // window handle for later Invoke calls.
                this.Control_Init();
            }
            catch (Exception ex)
            {
                Log.ErrorLog(ex.ToString());
            }
        }

        protected override void OnShown(EventArgs e)
        {
            try
            {
                base.OnShown(e);

                // Hides the form again in case showing it made it visible.
                this.Visible = false;
            }
            catch (Exception ex)
            {
                Log.ErrorLog(ex.ToString());
            }
        }

        #endregion

        #endregion

        #region Events
        private void notifyIcon1_Click(object sender, EventArgs e)
        {
            try
            {
                // Shows the last title and message again.
                ShowBalloonTip();
            }
            catch (Exception ex)
            {
                Log.ErrorLog(ex.ToString());
            }
        }
        #endregion
    }
}
