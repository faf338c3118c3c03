using System;

namespace Retail.DataAccess
{
    /// <summary>
    /// Where an access layer connects. User and Password are kept encrypted
    /// (Retail.Util.EncryptUtil.EncryptString), as the programs store them.
    /// </summary>
    [Serializable]
    public class DatabaseInfo
    {
        public enum Mode
        {
            /// <summary>SQL Server authentication with User and Password.</summary>
            Sql,
            /// <summary>Integrated (Windows) authentication.</summary>
            Windows,
        }

        /// <summary>Host name or address; "host,port" names a port.</summary>
        public string Server { get; set; }
        /// <summary>The named instance on Server (the part after '\'), if any.</summary>
        public string ServerInstance { get; set; }
        public string Database { get; set; }
        public string User { get; set; }
        public string Password { get; set; }
        public Mode ConnectMode { get; set; } = Mode.Sql;
    }
}
