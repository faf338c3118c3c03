/*
 * Startup logic for the updater. The constructor checks that a back office or POS install is
 * configured, builds both data layers, sets up activation, and then takes a named mutex so that a
 * second running copy shuts down. Only the first copy sets the default culture and loads the
 * decrypted HTTP server settings into the static properties. OnStartup runs after the constructor
 * and reads the -A switch and the server flag. Any exception in the constructor is shown in a
 * message box and ends the process.
 */
using System;
using System.Linq;
using System.Threading;
using System.Reflection;
using System.Windows;
using System.IO;
using Retail.Object;
using Retail.DataLayer;
using Retail.Util;
using NorsaBex.Helper;
using POPsAuthService.Models;
using System.Globalization;

namespace POPs_UpdateMiddleEast
{
    /// <summary>
    /// Interaction logic for App.xaml
    /// </summary>
    public partial class App : Application
    {
        /// <summary>
        /// Set only in the constructor, from the data file; they stay null when that file is
        /// missing, the server is blank or another copy is running.
        /// </summary>
        public static string HTTP_SERVER { get; private set; }
        public static string HTTP_USERNAME { get; private set; }
        public static string HTTP_PASSWORD { get; private set; }
        /// <summary>
        /// True only when an argument equals "-A" exactly; Contains compares case-sensitively, so
        /// "-a" does not count.
        /// </summary>
        public static bool AutoUpdate { get; private set; }
        public static bool IsServer { get; private set; }

        /// <summary>
        /// Kept in a static field so the owned mutex stays referenced for the whole life of the
        /// process.
        /// </summary>
        private static Mutex mut;

        /// <summary>
        /// Object read back from the updater data file; each property holds an encrypted string
        /// that the constructor decrypts.
        /// </summary>
        [Serializable]
        public class SysUpdate
        {
            public SysUpdate() { }

           

            public string HttpServer { get; set; }

            public string HttpUser { get; set; }

            public string HttpPass { get; set; }
        }

        /// <summary>
        /// Any failure here is rethrown as a new exception that carries only the original message.
        /// </summary>
        protected override void OnStartup(StartupEventArgs e)
        {
            try
            {
                base.OnStartup(e);
                string[] args = e.Args;

                if (args != null)
                {
                    if (args.Length != 0 && args.Contains("-A"))
                    {
                        AutoUpdate = true;
                    }
                }

                if (VarDataLayer.IsServer)
                {
                    IsServer = true;
                }
              
            }
            catch (Exception ex)
            {
                throw new JalvaNiaException(ex.Message);
            }
        }
      

        public App()
        {
            try
            {
                // Loads the configuration for both server kinds before the install checks and the
                // data layers that follow.
                LoginSystem.Instance.SetConfigFile(Constants.ServerName.BackOffice);
                LoginSystem.Instance.SetConfigFile(Constants.ServerName.POS);
                if(!Logic.IsBackOfficeInstalled && !Logic.IsPOSInstalled)
                {
                    MessageBox.Show("POPs Retail is not installed or not configured on this machine");
                    App.Current.Shutdown();
                    return;
                }
                VarDataLayer.ReadInfomationFile();
                VarDataLayer.AccessBackoffice = VarDataLayer.CreateBackofficeLayer();
                VarDataLayer.AccessPOS = VarDataLayer.CreatePOSLayer();
                LoginPOS.Instance.POSAccessLayer = VarDataLayer.AccessPOS;
                LoginPOS.Instance.BackofficeAccessLayer = VarDataLayer.AccessBackoffice;

                MachineTypeEnum macType;
                // Back office wins when both are installed, so activation uses BackOffice, but the
                // POS store and till codes are still read below.
                if(Logic.IsBackOfficeInstalled)
                {
                    macType = MachineTypeEnum.BackOffice;
                }    
                else if(Logic.IsPOSInstalled)
                {
                    macType = MachineTypeEnum.POS;
                }    
                else
                {
                    MessageBox.Show("POPs Retail is not installed on this machine");
                    App.Current.Shutdown();
                    return;
                }

                if(Logic.IsPOSInstalled)
                {
                    // Both codes come from the LOGIN section of Config\POS.ini under the
                    // executable's folder.
                    LoginPOS.Instance.StoreCode = FileUtil.Instance.ReadIniFile("LOGIN", "StoreCode", System.Windows.Forms.Application.StartupPath + "\\Config\\POS.ini");
                    LoginPOS.Instance.POSCode = FileUtil.Instance.ReadIniFile("LOGIN", "PosCode", System.Windows.Forms.Application.StartupPath + "\\Config\\POS.ini");
                }
                      
                ActiviationHelper.Init(macType);
                LoginPOS.Instance.RegInfo = ActiviationHelper.GetInfo();

                bool createdNew;
                // The mutex is named after the assembly, so every process of this assembly shares
                // it; with initiallyOwned true, the first creator holds it.
                string guidText = Assembly.GetExecutingAssembly().GetName().Name;


                mut = new Mutex(true, guidText, out createdNew);
                AppDomain.CurrentDomain.UnhandledException += CurrentDomain_UnhandledException;

                if (createdNew)
                {
                    SetDomainCulture();

                    string filePath =Classes.PathHelper.GetDataPath();
                    // With no back-office server name, the constructor returns here but the app
                    // keeps running with the HTTP settings left null.
                    if(string.IsNullOrWhiteSpace(LoginPOS.Instance.BackofficeAccessLayer.DatabaseInfo.Server))
                    {
                        MessageBox.Show("Please configure the connection");
                        return;
                    }    

                    if (File.Exists(filePath))
                    {
                        SysUpdate account = FileUtil.Instance.ReadFileObject<SysUpdate>(filePath) as SysUpdate;

                        HTTP_SERVER = EncryptUtil.Instance.DecryptString(account.HttpServer);
                        HTTP_USERNAME = EncryptUtil.Instance.DecryptString(account.HttpUser);
                        HTTP_PASSWORD = EncryptUtil.Instance.DecryptString(account.HttpPass);
                    }
                    else
                    {
                        MessageBox.Show("Invalid POPs Retail Updater Configuration");
                        App.Current.Shutdown();
                        return;
                    }
                }
                else
                {
                    // Another copy already owns the mutex; activation setup has still run before
                    // this shutdown.
                    App.Current.Shutdown();
                }
            }
            catch (Exception ex)
            {
                // Shows the message if it is not blank, otherwise the full exception text, then
                // Environment.Exit ends the process with code 0.
                if(!string.IsNullOrWhiteSpace(ex.Message))
                {
                    MessageBox.Show(ex.Message);
                }
                else
                {
                    MessageBox.Show(ex.ToString());
                }    
                     
                System.Environment.Exit(0);
            }
        }

        private void SetDomainCulture()
        {
            // Sets the culture for new threads and for threads that have not set one explicitly.
            CultureInfo.DefaultThreadCurrentCulture = clsCommonVariable.ci;
            CultureInfo.DefaultThreadCurrentUICulture = clsCommonVariable.ci;
        }

        private void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
           
            // Only logs the exception; a null is passed when the thrown object is not an
            // Exception.
            LoginSystem.Instance.WriteErrorLog(e.ExceptionObject as Exception);
        }
    }
}
