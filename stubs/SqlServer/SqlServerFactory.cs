// Stand-in for SQL Server's ADO.NET provider (System.Data.SqlClient): the database here is a local
// MariaDB, reached through the NuGet package MySqlConnector. Programs name this provider in their
// config file (<system.data><DbProviderFactories>, invariant "SqlServer") and Retail.DataAccess.Mssql
// takes it from the setting "MssqlProvider".
using System.Data.Common;
using MySqlConnector;

namespace SqlServer
{
    public sealed class SqlServerFactory : DbProviderFactory
    {
        public const string InvariantName = "SqlServer";

        public static readonly SqlServerFactory Instance = new SqlServerFactory();

        private SqlServerFactory()
        {
        }

        public override DbConnection CreateConnection()
        {
            return new SqlServerConnection();
        }

        public override DbCommand CreateCommand()
        {
            return new SqlServerCommand();
        }

        public override DbParameter CreateParameter()
        {
            return new MySqlParameter();
        }

        public override DbConnectionStringBuilder CreateConnectionStringBuilder()
        {
            return new DbConnectionStringBuilder();
        }
    }
}
