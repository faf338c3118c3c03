/*
 * Runs a Windows Forms daemon that loads configuration and activation data, connects to the back
 * office database, logs in with default credentials, preloads splash data, then runs frmDeamon's
 * message loop. A command-line argument selects test-send mode, which skips the process check and
 * arms a timer that forces shutdown after 15 minutes. Main ends in ShutDown through its finally
 * block, whether startup completed, was skipped or threw. Later steps read what earlier ones
 * stored in static singletons such as VarDataLayer, LoginSystem and LoginEmployee.
 */
using NorsaBex.Helper;
using Retail.BusinessLayer;
using Retail.DataAccess;
using Retail.DataLayer;
using Retail.Object;
using Retail.Util;
using System;
using System.IO;
using System.Windows.Forms;
using POPsAuthService.Models;
using System.Threading;

namespace AutoMailSenderApp {
    internal static class Program {

        #region --- Properties ---

            /// <summary>
            /// Holds the first command-line argument and stays null when none is given.
            /// </summary>
            public static string TestSend_GroupCode;

            public static bool IsTestSend_GroupCode { get { return !string.IsNullOrWhiteSpace(TestSend_GroupCode); } }

        #endregion --- Properties ---

        #region --- Delegates, These Are Threads ---

            /// <summary>
            /// Assigned only after the back office connection succeeds, so it stays null on every
            /// other path.
            /// </summary>
            internal static frmDeamon  m_frmDeamon;

        #endregion --- Delegates, These Are Threads ---

        /// <summary>
        /// Created only in test-send mode and left null otherwise.
        /// </summary>
        public static System.Timers.Timer JustInCase_ShutDown_timer { get; set; }
        #region --- Main ---

            /// <summary>
            /// Main entry
            /// </summary>
            [STAThread]
            static void Main(string[] args) {
                try {
                    // The daemon shows a form and balloon tips, so it refuses to run without an
                    // interactive session; the exception is only logged before shutdown. Mono's
                    // UserInteractive is always false: there an X display is the interactive session.
                    if (!Environment.UserInteractive && string.IsNullOrEmpty(Environment.GetEnvironmentVariable("DISPLAY")))
                        throw new Exception("Not Interactive");

                    // Any argument bypasses CheckProcess, even a blank one. For example, " " is
                    // stored here, but IsTestSend_GroupCode is false for it, so no timer is armed
                    // either.
                    if (args.Length > 0)
                    {
                        TestSend_GroupCode = args[0];
                    }
                    else if (!SystemUtil.Instance.CheckProcess(Application.ProductName, 2)) { 
                        return; 
                    }
                    Application.EnableVisualStyles();
                    Application.SetCompatibleTextRenderingDefault(false);
                    // Armed before Program_Initialize because Application.Run blocks until the
                    // form closes, which leaves the timer as the only limit on a test run's
                    // length.
                    Program.StartJustInCase_ShutDown_timer();
                    Program_Initialize();
                }
                catch (Exception ex) {
                    Log.ErrorLog(ex.ToString());
                }
                finally {
                    // ShutDown calls Environment.Exit, so Main never returns normally.
                    ShutDown();
                }
            }

            #region --- Program_Initialize ---

                /// <summary>
                /// Access database
                /// </summary>
                private static void Program_Initialize() {
                    try {
                        LoginSystem.Instance.SetConfigFile("BackOffice");
                        SystemUtil.Instance.SetDomainCulture("en-US");
                        VarDataLayer.ReadInfomationFile();

                        LoginSystem.Instance.IsPOSRetailService = true;

                        LoginPOS.Instance.RegInfo = ActiviationHelper.GetInfo();
                        // The null-conditional makes a missing RegInfo count as not demo instead
                        // of throwing.
                        LoginSystem.Instance.IsDemoVersion = LoginPOS.Instance.RegInfo?.Type == KeyStatus.Demo;

                        // If any check fails, nothing starts and Main falls through to ShutDown.
                        if (IsBackOfficeInstalled && VarDataLayer.IsServer && ActiviationHelper.IsFullOrDemoOrBeta()) {
                            Program_Start();
                        }
                    } catch {
                        // Rethrowing keeps the original stack trace for Main's ErrorLog call.
                        throw;
                    }
                }

                public static bool IsBackOfficeInstalled {
                    // BaseDirectory normally ends with a directory separator, so plain
                    // concatenation builds the path. Both files must exist.
                    get { return File.Exists(AppDomain.CurrentDomain.BaseDirectory + "Retail.Main.BackOffice.exe") && File.Exists(LoginSystem.Instance.BackofficeSetFile); }
                }

                #region --- Program_Start ---

                    private static void Program_Start() {
                        try {
                            VarDataLayer.AccessBackoffice = VarDataLayer.CreateBackofficeLayer();

                            LoginPOS.Instance.BackofficeAccessLayer = VarDataLayer.AccessBackoffice;

                            // BOState becomes true only here, and SplashData does nothing without
                            // it. A failed connection skips the form entirely.
                            if (VarDataLayer.AccessBackoffice.CheckConnection()) {
                                VarDataLayer.BOState = true;

                                ActiviationHelper.Init(MachineTypeEnum.Unknown);

                                SplashData();

                                m_frmDeamon = new frmDeamon();
                                // Blocks until the daemon form closes, then control unwinds to
                                // Main's finally.
                                Application.Run(m_frmDeamon);
                            }
                        } catch {
                            throw;
                        }
                    }

                    public static void SplashData() {
                        try {
                            if (VarDataLayer.BOState) {
                                string customer_code = ConvertUtil.Instance.ToString(VarDataLayer.AccessBackoffice.ExecuteScalar(PB_BASD.SQL_Select().Command_CODE(BAS_CODE.Customer).GetCommand()));

                                // An empty or whitespace customer code falls back to the default
                                // company code.
                                if (string.IsNullOrWhiteSpace(customer_code)) {
                                    customer_code = PPG_UserLoginLogic.DefaultCompanyCode;
                                }

                                CommandParameter param = new CommandParameter("sp_PB_Employee_Login");
                                param.AddParameter("@LoginID", PPG_UserLoginLogic.DefaultUserLoginID);
                                param.AddParameter("@LoginPassword", PPG_UserLoginLogic.DefaultUserLoginID);
                                param.AddParameter("@Customer_CODE", customer_code);

                                // The first row of the first table is read without a check. An
                                // empty result throws, and Main logs the exception.
                                System.Data.DataTable employeData = VarDataLayer.AccessBackoffice.GetProc(ref param).Tables[0];
                                System.Data.DataRow rEmployee = employeData.Rows[0];

                                LoginEmployee.Instance.Store_CODE = ConvertUtil.Instance.DataRowFieldValue(rEmployee, "Store_CODE");
                                LoginEmployee.Instance.Employee_CODE = ConvertUtil.Instance.DataRowFieldValue(rEmployee, "Employee_CODE");
                                LoginEmployee.Instance.RoleID = ConvertUtil.Instance.DataRowFieldValue(rEmployee, "RoleID");
                                LoginEmployee.Instance.UseLanguageField = ConvertUtil.Instance.DataRowFieldValue(rEmployee, "UseLanguageField");
                                // The language field comes from the employee row and is set before
                                // the matching language pack is fetched with the same field.
                                LoginLanguage.Instance.SetLanguageField(LoginEmployee.Instance.UseLanguageField);

                                CommandParameter param2 = new CommandParameter("sp_PB_LanguagePack_by_UserSelection");
                                param2.AddParameter("@LanguageFieldName", LoginEmployee.Instance.UseLanguageField);
                                LoginLanguage.Instance.Refresh(VarDataLayer.AccessBackoffice.GetProc(ref param2).Tables[0]);


                                BLSplash splsh = new BLSplash();
                                splsh.Load_InitData();

                                // Stamped only after Load_InitData finishes without throwing.
                                LoginSystem.Instance.LastSplashEndDateTime = DateTime.Now;
                            }
                        } catch {
                            throw;
                        }
                    }

                #endregion --- Program_Start ---

            #endregion --- Program_Initialize ---

            #region --- ShutDown ---

                public static void ShutDown() {
                    // Can run on a timer thread-pool thread as well as from Main, and is reached
                    // from both when the timer fires before startup ends.
                    LoginSystem.Instance.Logger = null;

                    HideBaloonTip();

                    // Ends the whole process, including any message loop that is still running.
                    Environment.Exit(Environment.ExitCode);
                }

                public static void StartJustInCase_ShutDown_timer()
                {
                    // Does nothing outside test-send mode.
                    if (!IsTestSend_GroupCode)
                    {
                        return;
                    }
                    JustInCase_ShutDown_timer = new System.Timers.Timer();
                    JustInCase_ShutDown_timer.Elapsed += (a, e) =>
                    {
                        ShutDown();
                    };
                    // 15 minutes gives 900000 milliseconds. With AutoReset false below, the timer
                    // fires once.
                    JustInCase_ShutDown_timer.Interval = TimeSpan.FromMinutes(15).TotalMilliseconds.ToInt();//Elapse in this time will ShutDown
                    JustInCase_ShutDown_timer.AutoReset = false;
                    JustInCase_ShutDown_timer.Enabled = true;
                }

            #endregion --- ShutDown ---

            private static void HideBaloonTip() {
                try {
                    // Null means the form never started, and disposed means it already closed. In
                    // both cases no tip is shown, so the method simply returns.
                    if (m_frmDeamon == null || m_frmDeamon.IsDisposed) return;

                    m_frmDeamon.HideBallonTip();
                } catch {}
            }

        #endregion --- Main ---

    }
}
