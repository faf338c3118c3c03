// Stand-in for SQL Server's connection (SqlConnection): takes a SQL Server connection string
// (Data Source=host[\instance][,port]; Initial Catalog; User ID; Password) and opens a
// MySqlConnector connection to MariaDB on that host (port 3306 unless one is named).
using System;
using System.Data;
using System.Data.Common;
using MySqlConnector;

namespace SqlServer
{
    public sealed class SqlServerConnection : DbConnection
    {
        private readonly MySqlConnection inner = new MySqlConnection();
        private string connectionString = string.Empty;

        internal MySqlConnection Inner => inner;

        public override string ConnectionString
        {
            // Gives back the text as it was set, with the password even after Open; SqlConnection
            // drops the password from it once open unless Persist Security Info is true.
            get { return connectionString; }
            set
            {
                connectionString = value ?? string.Empty;
                inner.ConnectionString = ToMariaDb(connectionString);
            }
        }

        /// <summary>A SQL Server connection string in MySqlConnector's terms.</summary>
        public static string ToMariaDb(string sqlServerConnectionString)
        {
            var src = new DbConnectionStringBuilder { ConnectionString = sqlServerConnectionString };
            var dst = new MySqlConnectionStringBuilder
            {
                Port = 3306,
                GuidFormat = MySqlGuidFormat.None,
                ConvertZeroDateTime = true,
            };
            // Keys not listed below, Integrated Security among them, are skipped silently, whereas
            // SqlConnection throws ArgumentException on an unknown keyword.
            foreach (string key in src.Keys)
            {
                string value = Convert.ToString(src[key]);
                switch (key.Replace(" ", "").ToLowerInvariant())
                {
                    case "datasource":
                    case "server":
                    case "address":
                    case "addr":
                    case "networkaddress":
                        string host = value.Trim();
                        if (host.StartsWith("tcp:", StringComparison.OrdinalIgnoreCase)) host = host.Substring(4);
                        int comma = host.IndexOf(',');
                        if (comma >= 0)
                        {
                            dst.Port = uint.Parse(host.Substring(comma + 1).Trim());
                            host = host.Substring(0, comma);
                        }
                        int slash = host.IndexOf('\\');
                        // The instance name is dropped, so every instance on a host reaches the
                        // same server; SQL Server finds a named instance's port through SQL
                        // Browser.
                        if (slash >= 0) host = host.Substring(0, slash);
                        if (host == "." || host == "(local)" || host.Equals("localhost", StringComparison.OrdinalIgnoreCase)) host = "127.0.0.1";
                        dst.Server = host;
                        break;
                    case "initialcatalog":
                    case "database":
                        dst.Database = value;
                        break;
                    case "userid":
                    case "uid":
                    case "user":
                        dst.UserID = value;
                        break;
                    case "password":
                    case "pwd":
                        dst.Password = value;
                        break;
                    case "connecttimeout":
                    case "connectiontimeout":
                    case "timeout":
                        dst.ConnectionTimeout = uint.Parse(value);
                        break;
                    case "pooling":
                        dst.Pooling = Convert.ToBoolean(src[key]);
                        break;
                }
            }
            return dst.ConnectionString;
        }

        public override string Database => inner.Database;
        public override string DataSource => inner.DataSource;
        public override string ServerVersion => inner.ServerVersion;
        public override ConnectionState State => inner.State;

        public override void ChangeDatabase(string databaseName)
        {
            inner.ChangeDatabase(databaseName);
        }

        public override void Close()
        {
            inner.Close();
        }

        public override void Open()
        {
            inner.Open();
        }

        protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel)
        {
            return inner.BeginTransaction(isolationLevel == IsolationLevel.Unspecified ? IsolationLevel.ReadCommitted : isolationLevel);
        }

        protected override DbCommand CreateDbCommand()
        {
            return new SqlServerCommand { Connection = this };
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) inner.Dispose();
            base.Dispose(disposing);
        }
    }
}
