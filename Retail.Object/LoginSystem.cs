using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.NetworkInformation;
using Retail.Util;

namespace Retail.Object
{
    /// <summary>
    /// Program-wide settings of the running program: where its settings files are, and the
    /// values the base codes give once the splash data is loaded.
    /// </summary>
    public partial class LoginSystem
    {
        private static LoginSystem m_Instance;
        public static LoginSystem Instance
        {
            get
            {
                if (m_Instance == null)
                {
                    m_Instance = new LoginSystem();
                }
                return m_Instance;
            }
        }

        private LoginSystem()
        {
        }

        /// <summary>Folder of the running program, ending with a separator (mono-service gives it without one).</summary>
        public string AppPath
        {
            get { return System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, " ").TrimEnd(' '); }
        }

        /// <summary>The BackOffice set file (database settings of the BackOffice).</summary>
        public string BackofficeSetFile { get; private set; }
        /// <summary>The POS set file (database settings of the till).</summary>
        public string POSSetFile { get; private set; }
        /// <summary>The INI file of the program named last in SetConfigFile.</summary>
        public string ConfigFile { get; private set; }

        /// <summary>The '|'-separated branches management notifications go to; null for none.</summary>
        public string ManagementBranches { get; set; }

        /// <summary>The country edition the programs run as.</summary>
        public E_Language National { get; set; }

        public bool IsDemoVersion { get; set; }
        public bool IsPOSRetailService { get; set; }
        public DateTime LastSplashStartDateTime { get; set; }
        public DateTime LastSplashEndDateTime { get; set; }

        /// <summary>How an MSR card login is checked (base code A0196, Field1).</summary>
        public string MSRLogin { get; set; }
        /// <summary>Customer code of the walk-in customer (base code A0101, Field1).</summary>
        public string GeneralMemberCode { get; set; }
        /// <summary>Base code of the default currency (base code A0102, Field1).</summary>
        public string DefaultCurrencyBAS { get; set; }

        /// <summary>
        /// Names the settings files of a program of the suite: its set file (database settings)
        /// and its INI file, both beside the running program.
        /// </summary>
        public void SetConfigFile(Constants.ServerName serverName)
        {
            string setFile = AppPath + serverName.ToString() + ".set";
            switch (serverName)
            {
                case Constants.ServerName.BackOffice:
                    BackofficeSetFile = setFile;
                    break;
                case Constants.ServerName.POS:
                    POSSetFile = setFile;
                    break;
            }
            ConfigFile = AppPath + serverName.ToString() + ".ini";
        }

        /// <summary>SetConfigFile by the program's name (BackOffice, POS).</summary>
        public void SetConfigFile(string serverName)
        {
            SetConfigFile((Constants.ServerName)Enum.Parse(typeof(Constants.ServerName), serverName));
        }

        /// <summary>Version of the running program (POS or BackOffice), as the program sets it.</summary>
        public string MainProgramVer { get; set; }
        /// <summary>Schema version of the till database the running POS expects.</summary>
        public string POSSchemaVer { get; set; }

        /// <summary>
        /// The tables the daemon flags as uploaded, by lower-case table name, with their primary
        /// key columns.
        /// </summary>
        public Dictionary<string, List<string>> SyncTablesPrimaryKey { get; set; } = new Dictionary<string, List<string>>();

        /// <summary>MAC address of the first network interface that is up, not the loopback; empty for none.</summary>
        public string MacAddress
        {
            get
            {
                NetworkInterface nic = NetworkInterface.GetAllNetworkInterfaces().FirstOrDefault(n =>
                    n.OperationalStatus == OperationalStatus.Up && n.NetworkInterfaceType != NetworkInterfaceType.Loopback);
                return nic == null ? string.Empty : nic.GetPhysicalAddress().ToString();
            }
        }

        /// <summary>Logger of the running program; cleared at shutdown.</summary>
        public Log4NetLogger Logger { get; set; }

        /// <summary>Takes the program-wide values from the base codes just loaded.</summary>
        public void SetBASValue()
        {
            BASD basd;
            if ((basd = VarObject.g_BasInfo.GetBASD("A0101")) != null)
            {
                GeneralMemberCode = basd.Field1;
            }
            if ((basd = VarObject.g_BasInfo.GetBASD("A0102")) != null)
            {
                DefaultCurrencyBAS = basd.Field1;
            }
        }

        public void WriteErrorLog(Exception ex)
        {
            Log.ErrorLog(ex?.ToString());
        }

        public void WriteErrorLog(string message)
        {
            Log.ErrorLog(message);
        }
    }
}
