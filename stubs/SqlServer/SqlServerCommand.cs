// Stand-in for SQL Server's command (SqlCommand): SQL text is turned into MariaDB's dialect (TSql);
// a stored procedure is called by name with "@x" parameters as SQL Server takes them: names match
// the procedure's in any case, parameters left out are passed as NULL, OUTPUT values come back.
// BACKUP DATABASE ... TO DISK is carried out with mariadb-dump (see Backup).
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using MySqlConnector;

namespace SqlServer
{
    public sealed class SqlServerCommand : DbCommand
    {
        private readonly MySqlCommand inner = new MySqlCommand();
        private SqlServerConnection connection;
        private string commandText = string.Empty;

        public override string CommandText
        {
            get { return commandText; }
            set { commandText = value ?? string.Empty; }
        }

        public override int CommandTimeout
        {
            get { return inner.CommandTimeout; }
            set { inner.CommandTimeout = value; }
        }

        public override CommandType CommandType { get; set; } = CommandType.Text;
        public override bool DesignTimeVisible { get; set; }
        public override UpdateRowSource UpdatedRowSource { get; set; }

        protected override DbConnection DbConnection
        {
            get { return connection; }
            set
            {
                connection = (SqlServerConnection)value;
                inner.Connection = connection?.Inner;
            }
        }

        protected override DbParameterCollection DbParameterCollection => inner.Parameters;

        protected override DbTransaction DbTransaction
        {
            get { return inner.Transaction; }
            set { inner.Transaction = (MySqlTransaction)value; }
        }

        public override void Cancel()
        {
            inner.Cancel();
        }

        /// <summary>
        /// Does nothing, unlike SqlCommand.Prepare, which prepares the statement on the server.
        /// </summary>
        public override void Prepare()
        {
        }

        protected override DbParameter CreateDbParameter()
        {
            return new MySqlParameter();
        }

        public override int ExecuteNonQuery()
        {
            if (CommandType == CommandType.Text && Backup.TryRun(commandText, inner, SqlServerConnection.ToMariaDb(connection.ConnectionString))) return -1;
            Ready();
            return inner.ExecuteNonQuery();
        }

        public override object ExecuteScalar()
        {
            Ready();
            return inner.ExecuteScalar();
        }

        protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior)
        {
            Ready();
            return inner.ExecuteReader(behavior);
        }

        private void Ready()
        {
            foreach (MySqlParameter p in inner.Parameters)
            {
                if (p.DbType == DbType.Xml) p.DbType = DbType.String;
                // A null Value is sent as NULL, whereas SqlCommand does not send such a parameter
                // at all, so the procedure takes its default or the call fails.
                if (p.Value == null) p.Value = DBNull.Value;
            }
            if (CommandType == CommandType.StoredProcedure)
            {
                inner.CommandType = CommandType.StoredProcedure;
                inner.CommandText = ProcedureName(commandText);
                MatchProcedureParameters();
            }
            else
            {
                inner.CommandType = CommandType.Text;
                inner.CommandText = TSql.Translate(commandText);
            }
        }

        private static string ProcedureName(string name)
        {
            string n = name.Trim().Replace("[", "").Replace("]", "");
            if (n.StartsWith("dbo.", StringComparison.OrdinalIgnoreCase)) n = n.Substring(4);
            return n;
        }

        private sealed class ProcParam
        {
            public string Name;
            public ParameterDirection Direction;
        }

        private static readonly ConcurrentDictionary<string, List<ProcParam>> procedures =
            new ConcurrentDictionary<string, List<ProcParam>>(StringComparer.OrdinalIgnoreCase);

        /// <summary>Gives the parameters the procedure's own names and adds those left out as NULL.</summary>
        private void MatchProcedureParameters()
        {
            string key = connection.Inner.Database + "." + inner.CommandText;
            // The parameter list is read once per database and procedure name and kept for the
            // life of the process, so a procedure changed later is still matched against its first
            // list.
            if (!procedures.TryGetValue(key, out List<ProcParam> list))
            {
                list = new List<ProcParam>();
                using (var q = new MySqlCommand(
                    "SELECT PARAMETER_NAME, PARAMETER_MODE FROM information_schema.PARAMETERS " +
                    "WHERE SPECIFIC_SCHEMA = DATABASE() AND SPECIFIC_NAME = @name AND ROUTINE_TYPE = 'PROCEDURE' AND PARAMETER_NAME IS NOT NULL " +
                    "ORDER BY ORDINAL_POSITION", connection.Inner, inner.Transaction))
                {
                    q.Parameters.AddWithValue("@name", inner.CommandText);
                    using (var r = q.ExecuteReader())
                    {
                        while (r.Read())
                        {
                            string mode = r.GetString(1);
                            list.Add(new ProcParam
                            {
                                Name = r.GetString(0),
                                Direction = mode == "OUT" ? ParameterDirection.Output
                                    : mode == "INOUT" ? ParameterDirection.InputOutput : ParameterDirection.Input,
                            });
                        }
                    }
                }
                procedures[key] = list;
            }
            if (list.Count == 0) return;
            var given = new Dictionary<string, MySqlParameter>(StringComparer.OrdinalIgnoreCase);
            foreach (MySqlParameter p in inner.Parameters)
            {
                given[p.ParameterName.TrimStart('@', '?')] = p;
            }
            foreach (ProcParam pp in list)
            {
                if (given.TryGetValue(pp.Name, out MySqlParameter p))
                {
                    // The caller's parameter takes the procedure's own spelling and keeps it after
                    // the call.
                    p.ParameterName = "@" + pp.Name;
                    // SQL Server takes an input for an OUTPUT parameter; MariaDB needs a variable there.
                    if (p.Direction == ParameterDirection.Input) p.Direction = pp.Direction;
                }
                else
                {
                    // SQL Server would use the parameter's declared default here, or fail if it
                    // has none.
                    inner.Parameters.Add(new MySqlParameter("@" + pp.Name, DBNull.Value) { Direction = pp.Direction });
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) inner.Dispose();
            base.Dispose(disposing);
        }
    }
}
