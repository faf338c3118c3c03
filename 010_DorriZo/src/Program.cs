/*
 * Entry point of a Windows service that needs an installed back office. With --install or
 * --uninstall it registers or removes the service through the installer helper. Otherwise it
 * prepares TLS, reads configuration and licence data, connects to the back-office database, logs
 * in a service employee and loads initial data, then hands control to the service host. SplashData
 * holds that login-and-load sequence and is also re-run by the refresh daemon, so a lock guards
 * it. WriteLog gives the other classes a file log that never throws.
 */
using System;
using System.Configuration.Install;
using System.Reflection;
using System.IO;
using Retail.Util;
using Retail.Object;
using Retail.DataLayer;
using Retail.BusinessLayer;
using System.ServiceProcess;
using Retail.Object.ValueObject;
using System.Net;
using System.Text;
using Retail.DataAccess;
using NorsaBex.Helper;

#pragma warning disable

namespace DorriZo
{
    internal static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        static void Main(params string[] args)
        {
            try
            {
                // The arguments are joined without separators, so no arguments gives an empty
                // string, which falls to the default case and starts the service.
                switch (string.Concat(args))
                {
                    case "--install":                        
                        ManagedInstallerClass.InstallHelper(new string[] { Assembly.GetExecutingAssembly().Location });
                        break;
                    case "--uninstall":
                        ManagedInstallerClass.InstallHelper(new string[] { "/u", Assembly.GetExecutingAssembly().Location });
                        break;
                    default:
                        ConfigureSSLForWebRequests();
                        Program_Initialize();
                        // The service host is entered only when the back-office executable and its
                        // set file exist and this machine is the server; otherwise the error is
                        // logged and the process ends.
                        if (IsBackOfficeInstalled && VarDataLayer.IsServer)
                        {
                            Program_Start();
                            ServiceBase.Run(new ServiceBase[]
                        {
                            new DorriZo()
                        });
                        }
                        else
                        {
                            Log.ErrorLog("Cannot start DorriZo without Backoffice");
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                // Any failure during install, initialization or start is logged here, and the
                // process exits instead of crashing.
                Log.ErrorLog(ex.ToString());
            }
        }

        public static bool IsBackOfficeInstalled
        {
            get
            {
                return File.Exists(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Retail.Main.BackOffice.exe")) && File.Exists(LoginSystem.Instance.BackofficeSetFile);
            }
        }

        public static bool IsPOSInstalled
        {
            get
            {
                return File.Exists(AppDomain.CurrentDomain.BaseDirectory + @"\Retail.Main.POS.exe") && File.Exists(LoginSystem.Instance.POSSetFile);
            }
        }

        private static void Program_Initialize()
        {
            try
            {
                LoginSystem.Instance.SetConfigFile(Retail.Object.Constants.ServerName.BackOffice);
                LoginSystem.Instance.SetConfigFile(Retail.Object.Constants.ServerName.POS);
                SystemUtil.Instance.SetDomainCulture(Retail.Object.Language.InvariantCulture.Name);
                VarDataLayer.ReadInfomationFile();
                LoginSystem.Instance.IsPOSRetailService = true;
                LoginPOS.Instance.RegInfo = ActiviationHelper.GetInfo();
                // Demo mode is set only when activation info was found and its type is Demo; a
                // null RegInfo means not demo.
                LoginSystem.Instance.IsDemoVersion = LoginPOS.Instance.RegInfo != null && LoginPOS.Instance.RegInfo.Type == KeyStatus.Demo;
            }
            catch
            {
                throw;
            }
        }

        private static void Program_Start()
        {
            try
            {
                VarDataLayer.AccessBackoffice = VarDataLayer.CreateBackofficeLayer();
                LoginPOS.Instance.BackofficeAccessLayer = VarDataLayer.AccessBackoffice;
                // BOState becomes true only when the connection check succeeds. If it stays false,
                // SplashData below does nothing, and the backup settings and the daemon's reload
                // are also gated off.
                if (VarDataLayer.AccessBackoffice.CheckConnection())
                {
                    VarDataLayer.BOState = true;
                    ActiviationHelper.Init(POPsAuthService.Models.MachineTypeEnum.Middlware);
                }
                SplashData();
            }
            catch
            {
                throw;
            }
        }

        private static object _Refresh_Lock = new object();
        public static void SplashData()
        {
            try
            {
                // Serializes the login-and-load sequence, because the refresh daemon calls this
                // from its own thread.
                lock (_Refresh_Lock)
                {
                    if (VarDataLayer.BOState)
                    {
                        string customerCode = ConvertUtil.Instance.ToString(VarDataLayer.AccessBackoffice.ExecuteScalar("SELECT Field20 FROM PB_BASD WHERE BAS_CODE = 'A0197'"));
                        // A missing or blank customer code falls back to a fixed default, so the
                        // login procedure still receives a value.
                        if (string.IsNullOrWhiteSpace(customerCode))
                        {
                            customerCode = "100000";
                        }
                        CommandParameter cm;
                        cm = new CommandParameter("sp_PB_Employee_Login");
                        cm.AddParameter("@LoginID", "<SERVICE_LOGIN_ID>");
                        cm.AddParameter("@LoginPassword", "<SERVICE_LOGIN_PASSWORD>");
                        cm.AddParameter("@Customer_CODE", customerCode);
                        // Only the first row of the first result table is read; if the procedure
                        // returns no rows, this indexing throws and the exception reaches the
                        // caller.
                        var dr = VarDataLayer.AccessBackoffice.GetProc(ref cm).Tables[0].Rows[0];
                        LoginEmployee.Instance.Store_CODE = ConvertUtil.Instance.DataRowFieldValue(dr, "Store_CODE");
                        LoginEmployee.Instance.Employee_CODE = ConvertUtil.Instance.DataRowFieldValue(dr, "Employee_CODE");
                        LoginEmployee.Instance.RoleID = ConvertUtil.Instance.DataRowFieldValue(dr, "RoleID");
                        LoginEmployee.Instance.UseLanguageField = ConvertUtil.Instance.DataRowFieldValue(dr, "UseLanguageField");
                        // The employee's language field drives both the language setting and the
                        // language pack fetched next, so the login has to come first.
                        LoginLanguage.Instance.SetLanguageField(LoginEmployee.Instance.UseLanguageField);
                        cm = new CommandParameter("sp_PB_LanguagePack_by_UserSelection");
                        cm.AddParameter("@LanguageFieldName", LoginEmployee.Instance.UseLanguageField);
                        LoginLanguage.Instance.Refresh(VarDataLayer.AccessBackoffice.GetProc(ref cm).Tables[0]);

                        BLSplash bl = new BLSplash();
                        bl.Load_InitData();
                        // Recorded after loading, so the refresh daemon can compare A0217's Field1
                        // against it and avoid reloading again for the same change.
                        LoginSystem.Instance.LastSplashEndDateTime = DateTime.Now;
                    }
                }
            }
            catch
            {
                throw;
            }
        }

        public static void ConfigureSSLForWebRequests()
        {
            ServicePointManager.Expect100Continue = true;
            // Sets process-wide defaults for HTTP requests, enabling TLS 1.0, 1.1 and 1.2; the
            // daemon reapplies this on every cycle.
            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;
        }

        public static void WriteLog(string message, string subfolder = "")
        {
            // Every failure, including directory creation and file access, is swallowed, so
            // logging never throws to the caller.
            try
            {
                // Logs go under the startup folder in log\DorriZo\ plus the subfolder, appended to
                // one file per value of the Log date format.
                string path = $@"{System.Windows.Forms.Application.StartupPath}\log\DorriZo\{subfolder}\";

                DirectoryInfo dInfo = new DirectoryInfo(path);
                if (!dInfo.Exists)
                {
                    dInfo.Create();
                }
                using (FileStream fs = new FileStream($"{path}{DateUtil.Instance.GetFormatString(Retail.Util.DateUtil.DateTimeFormat.Log)}.log", FileMode.Append, FileAccess.Write))
                {
                    using (StreamWriter sw = new StreamWriter(fs, Encoding.UTF8))
                    {
                        // Each entry is a timestamp line, then the message, then a blank separator
                        // line.
                        sw.WriteLine($"[{DateUtil.Instance.GetFormatString(Retail.Util.DateUtil.DateTimeFormat.ExactDateTime)}]");
                        sw.WriteLine(message);
                        sw.WriteLine(string.Empty);
                        sw.Flush();
                        sw.Close();
                    }
                    fs.Close();
                }
            }
            catch
            {
            }
        }
    }
}
