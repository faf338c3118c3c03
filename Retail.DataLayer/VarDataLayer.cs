using Retail.DataAccess;
using Retail.Object;
using Retail.Util;

namespace Retail.DataLayer
{
    /// <summary>
    /// The database settings of the programs and their access layers.
    /// </summary>
    public static class VarDataLayer
    {
        /// <summary>Section of a set file holding the database settings.</summary>
        public const string DatabaseSection = "Database";

        public static IAccessLayer AccessBackoffice { get; set; }
        public static IAccessLayer AccessPOS { get; set; }

        /// <summary>True once the BackOffice database answered.</summary>
        public static bool BOState { get; set; }

        /// <summary>True where this machine holds the BackOffice database (set file: IsServer=1).</summary>
        public static bool IsServer { get; set; }

        public static DatabaseInfo BackofficeDatabaseInfo { get; set; }
        public static DatabaseInfo POSDatabaseInfo { get; set; }

        /// <summary>How the BackOffice reaches its database (set file: ConnectMethod=SQL|WebService, Token).</summary>
        public static ServiceSetting BackofficeSet { get; set; } = new ServiceSetting();

        /// <summary>True where the POS works on the BackOffice's own database.</summary>
        public static bool POSSameBackoffice
        {
            get
            {
                return POSDatabaseInfo != null && BackofficeDatabaseInfo != null
                    && string.Equals(POSDatabaseInfo.Server, BackofficeDatabaseInfo.Server, System.StringComparison.OrdinalIgnoreCase)
                    && string.Equals(POSDatabaseInfo.ServerInstance, BackofficeDatabaseInfo.ServerInstance, System.StringComparison.OrdinalIgnoreCase)
                    && string.Equals(POSDatabaseInfo.Database, BackofficeDatabaseInfo.Database, System.StringComparison.OrdinalIgnoreCase);
            }
        }

        /// <summary>
        /// Reads the database settings from the BackOffice and POS set files named by
        /// LoginSystem.SetConfigFile; a set file that is not there leaves its settings empty.
        /// </summary>
        public static void ReadInfomationFile()
        {
            if (System.IO.File.Exists(LoginSystem.Instance.BackofficeSetFile))
            {
                BackofficeDatabaseInfo = ReadDatabaseInfo(LoginSystem.Instance.BackofficeSetFile);
                IsServer = ConvertUtil.Instance.ToBoolean(FileUtil.Instance.ReadIniFile(DatabaseSection, "IsServer", LoginSystem.Instance.BackofficeSetFile));
                BackofficeSet = new ServiceSetting
                {
                    ConnectMethod = FileUtil.Instance.ReadIniFile(DatabaseSection, "ConnectMethod", LoginSystem.Instance.BackofficeSetFile) == "WebService"
                        ? ServiceSetting.Method.WebService : ServiceSetting.Method.SQL
                };
                BackofficeSet.WebServiceInfo.Add(new ServiceSetting.WebServiceSetting { Token = FileUtil.Instance.ReadIniFile(DatabaseSection, "Token", LoginSystem.Instance.BackofficeSetFile) });
            }
            if (System.IO.File.Exists(LoginSystem.Instance.POSSetFile))
            {
                POSDatabaseInfo = ReadDatabaseInfo(LoginSystem.Instance.POSSetFile);
            }
        }

        /// <summary>
        /// Server, Database, User and Password of a set file; user and password are kept
        /// encrypted in DatabaseInfo as the access layers expect.
        /// </summary>
        private static DatabaseInfo ReadDatabaseInfo(string setFile)
        {
            DatabaseInfo info = new DatabaseInfo
            {
                Server = FileUtil.Instance.ReadIniFile(DatabaseSection, "Server", setFile),
                Database = FileUtil.Instance.ReadIniFile(DatabaseSection, "Database", setFile),
                User = EncryptUtil.Instance.EncryptString(FileUtil.Instance.ReadIniFile(DatabaseSection, "User", setFile)),
                Password = EncryptUtil.Instance.EncryptString(FileUtil.Instance.ReadIniFile(DatabaseSection, "Password", setFile)),
                ConnectMode = DatabaseInfo.Mode.Sql
            };
            if (info.Server != null && info.Server.Contains("\\"))
            {
                info.ServerInstance = info.Server.Split('\\')[1];
                info.Server = info.Server.Split('\\')[0];
            }
            return info;
        }

        public static IAccessLayer CreateBackofficeLayer()
        {
            return new Mssql { DatabaseInfo = BackofficeDatabaseInfo };
        }

        public static IAccessLayer CreatePOSLayer()
        {
            return new Mssql { DatabaseInfo = POSDatabaseInfo };
        }
    }
}
