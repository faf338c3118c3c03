/*
 * Runs commands against SQL Server. Every public call opens a new connection from DatabaseInfo,
 * begins a transaction, builds a DbCommand from the CommandParameter's text and parameters, runs
 * it, copies output values back into that same CommandParameter, and commits. A list of commands
 * shares one connection and one transaction, so a failure in any command undoes all of them, and
 * OnProgressChanged fires after each command. Result sets are loaded into DataSets one table per
 * set through SingleResultReader. The provider factory is looked up once and then cached, and
 * DatabaseInfo must be set before the first call.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Data.Common;
using Retail.Util;

namespace Retail.DataAccess
{
    /// <summary>
    /// The SQL Server access layer. It builds its connection from DatabaseInfo and runs commands
    /// through ADO.NET's provider-neutral classes; the provider's invariant name is the setting
    /// "MssqlProvider" of the program's config file (appSettings), System.Data.SqlClient where
    /// none is named.
    /// </summary>
    public class Mssql : IAccessLayer
    {
        public const string DefaultProvider = "System.Data.SqlClient";
        public const string ProviderSetting = "MssqlProvider";

        public DatabaseInfo DatabaseInfo { get; set; }

        /// <summary>Failures are written here as well when set.</summary>
        public Log4NetLogger Logger { get; set; }

        /// <summary>Seconds a command may run.</summary>
        public int CommandTimeout { get; set; } = 600;

        public event EventHandler<ProgressEventArgs> OnProgressChanged;

        private DbProviderFactory factory;

        /// <summary>The provider named by the config file.</summary>
        public DbProviderFactory Factory
        {
            get
            {
                // The factory is resolved on the first read and kept, so a later change to the
                // config setting is not picked up; assigning through the setter replaces the
                // cached factory and skips the config lookup.
                if (factory == null)
                {
                    string name = ConfigurationManager.AppSettings[ProviderSetting];
                    // A missing or whitespace-only setting falls back to System.Data.SqlClient.
                    // DbProviderFactories.GetFactory throws when the name it is given is not a
                    // registered provider.
                    factory = DbProviderFactories.GetFactory(string.IsNullOrWhiteSpace(name) ? DefaultProvider : name.Trim());
                }
                return factory;
            }
            set { factory = value; }
        }

        /// <summary>The connection string DatabaseInfo gives, in SQL Server's keywords.</summary>
        public string ConnectionString
        {
            get
            {
                DatabaseInfo info = DatabaseInfo ?? throw new InvalidOperationException("DatabaseInfo is not set.");
                // The provider's own builder is used when it offers one; otherwise a generic
                // builder takes the same keyword strings.
                DbConnectionStringBuilder b = Factory.CreateConnectionStringBuilder() ?? new DbConnectionStringBuilder();
                string server = info.Server?.Trim() ?? string.Empty;
                // Example: Server "db01" with ServerInstance "SQLEXPRESS" gives "db01\SQLEXPRESS".
                // A Server that already contains a backslash is kept as it is, and ServerInstance
                // is ignored.
                if (!string.IsNullOrWhiteSpace(info.ServerInstance) && server.IndexOf('\\') < 0)
                    server += "\\" + info.ServerInstance.Trim();
                b["Data Source"] = server;
                // With no database name, Initial Catalog is left out, so SQL Server connects to
                // the login's default database.
                if (!string.IsNullOrWhiteSpace(info.Database)) b["Initial Catalog"] = info.Database;
                if (info.ConnectMode == DatabaseInfo.Mode.Windows)
                {
                    b["Integrated Security"] = true;
                }
                else
                {
                    // The stored user name and password are decrypted only here, when the string
                    // is built; a null result becomes an empty string.
                    b["User ID"] = EncryptUtil.Instance.DecryptString(info.User) ?? string.Empty;
                    b["Password"] = EncryptUtil.Instance.DecryptString(info.Password) ?? string.Empty;
                }
                return b.ConnectionString;
            }
        }

        /// <summary>
        /// The connection string is rebuilt on every open, so changes to DatabaseInfo apply to the
        /// next call. The caller owns the returned open connection and must dispose it.
        /// </summary>
        private DbConnection OpenConnection()
        {
            DbConnection con = Factory.CreateConnection();
            con.ConnectionString = ConnectionString;
            con.Open();
            return con;
        }

        public bool CheckConnection()
        {
            try
            {
                // The connection is opened and then closed again at once. Any exception, including
                // an unset DatabaseInfo or a bad provider name, is logged and turns into false.
                using (OpenConnection())
                {
                    return true;
                }
            }
            catch (Exception ex)
            {
                Logger?.Error("CheckConnection", ex);
                return false;
            }
        }

        /// <summary>Later commands run in the given database.</summary>
        public void ChangeDatabase(string database)
        {
            // This changes the shared DatabaseInfo object itself, so anything else holding that
            // object sees the new name too. DatabaseInfo must already be set.
            DatabaseInfo.Database = database;
        }

        private DbCommand CreateCommand(DbConnection con, DbTransaction tran, CommandParameter param, CommandType type)
        {
            DbCommand cmd = con.CreateCommand();
            cmd.Transaction = tran;
            cmd.CommandType = type;
            cmd.CommandText = param.CommandText;
            cmd.CommandTimeout = CommandTimeout;
            // Parameters are added in list order; ReadOutputs depends on this, because it matches
            // items to provider parameters by index.
            foreach (ParameterItem item in param.Parameters)
            {
                DbParameter p = cmd.CreateParameter();
                // A name without "@" gets one, so "Qty" is sent as "@Qty".
                p.ParameterName = item.Name.StartsWith("@") ? item.Name : "@" + item.Name;
                p.Direction = item.Direction;
                // The type is set only when the caller gave one; otherwise the provider infers it
                // from Value. Size is set only when it is positive.
                if (item.DbType.HasValue) p.DbType = ToDbType(item.DbType.Value);
                if (item.Size > 0) p.Size = item.Size;
                p.Value = item.Value ?? DBNull.Value;
                cmd.Parameters.Add(p);
            }
            return cmd;
        }

        private static void ReadOutputs(DbCommand cmd, CommandParameter param)
        {
            // Index i of param.Parameters lines up with cmd.Parameters[i] because CreateCommand
            // added them in the same order.
            for (int i = 0; i < param.Parameters.Count; i++)
            {
                ParameterItem item = param.Parameters[i];
                // Input parameters are skipped. InputOutput, Output and ReturnValue items get the
                // server's value, and a null value becomes DBNull.
                if (item.Direction == ParameterDirection.Input) continue;
                item.Value = cmd.Parameters[i].Value ?? DBNull.Value;
            }
        }

        /// <summary>
        /// Maps SqlDbType to the provider-neutral DbType. For example, Money and SmallMoney become
        /// Decimal, and VarChar becomes AnsiString. Any type not listed, such as NVarChar or NText,
        /// falls through to String.
        /// </summary>
        private static DbType ToDbType(SqlDbType t)
        {
            switch (t)
            {
                case SqlDbType.BigInt: return DbType.Int64;
                case SqlDbType.Binary:
                case SqlDbType.Image:
                case SqlDbType.Timestamp:
                case SqlDbType.VarBinary: return DbType.Binary;
                case SqlDbType.Bit: return DbType.Boolean;
                case SqlDbType.Char: return DbType.AnsiStringFixedLength;
                case SqlDbType.Date: return DbType.Date;
                case SqlDbType.DateTime:
                case SqlDbType.SmallDateTime: return DbType.DateTime;
                case SqlDbType.DateTime2: return DbType.DateTime2;
                case SqlDbType.DateTimeOffset: return DbType.DateTimeOffset;
                case SqlDbType.Decimal:
                case SqlDbType.Money:
                case SqlDbType.SmallMoney: return DbType.Decimal;
                case SqlDbType.Float: return DbType.Double;
                case SqlDbType.Int: return DbType.Int32;
                case SqlDbType.NChar: return DbType.StringFixedLength;
                case SqlDbType.Real: return DbType.Single;
                case SqlDbType.SmallInt: return DbType.Int16;
                case SqlDbType.Time: return DbType.Time;
                case SqlDbType.TinyInt: return DbType.Byte;
                case SqlDbType.UniqueIdentifier: return DbType.Guid;
                case SqlDbType.VarChar:
                case SqlDbType.Text: return DbType.AnsiString;
                case SqlDbType.Xml: return DbType.Xml;
                case SqlDbType.Variant: return DbType.Object;
                default: return DbType.String;
            }
        }

        /// <summary>
        /// This is the unit of work Run executes; it receives the open connection and the
        /// transaction that every command in it must join.
        /// </summary>
        private delegate T Work<T>(DbConnection con, DbTransaction tran);

        /// <summary>Runs the work on one open connection, in a transaction that commits at the end or rolls back on failure.</summary>
        private T Run<T>(string what, Work<T> work)
        {
            try
            {
                using (DbConnection con = OpenConnection())
                using (DbTransaction tran = con.BeginTransaction())
                {
                    // If work throws, Commit is skipped and disposing the uncommitted transaction
                    // undoes everything the work did.
                    T result = work(con, tran);
                    tran.Commit();
                    return result;
                }
            }
            catch (Exception ex)
            {
                // The failure is logged under the label (for example "ExecProc " plus the
                // procedure name), and then rethrown unchanged, stack included.
                Logger?.Error(what, ex);
                throw;
            }
        }

        private int Exec(DbConnection con, DbTransaction tran, CommandParameter param, CommandType type)
        {
            using (DbCommand cmd = CreateCommand(con, tran, param, type))
            {
                // This is the provider's row count. It can be -1 for statements that report none,
                // and that value is stored as is.
                int n = cmd.ExecuteNonQuery();
                ReadOutputs(cmd, param);
                param.RecordsAffected = n;
                return n;
            }
        }

        private DataSet Fill(DbConnection con, DbTransaction tran, CommandParameter param, CommandType type)
        {
            using (DbCommand cmd = CreateCommand(con, tran, param, type))
            {
                var ds = new DataSet();
                using (DbDataReader reader = cmd.ExecuteReader())
                {
                    // The do-while always adds at least one table, so a command that returns no
                    // result set still yields one empty "Table".
                    int n = 0;
                    do
                    {
                        // Names follow the DataAdapter convention. A procedure with two SELECTs
                        // gives "Table" and "Table1".
                        var table = new DataTable(n == 0 ? "Table" : "Table" + n);
                        // The wrapper stops DataTable.Load from moving to the next result or
                        // closing the reader, so this loop alone drives NextResult.
                        table.Load(new SingleResultReader(reader));
                        ds.Tables.Add(table);
                        n++;
                    }
                    while (!reader.IsClosed && reader.NextResult());
                }
                // Outputs are read after the using block has closed the reader, because SqlClient
                // fills output and return values only once the reader is closed.
                ReadOutputs(cmd, param);
                param.DataSet = ds;
                return ds;
            }
        }

        private void ExecList(List<CommandParameter> list, CommandType type)
        {
            Run("Exec " + type, (con, tran) =>
            {
                for (int i = 0; i < list.Count; i++)
                {
                    Exec(con, tran, list[i], type);
                    // Progress is reported before the commit. Value is i+1 of list.Count, so
                    // reported commands are still undone if a later one fails.
                    OnProgressChanged?.Invoke(this, new ProgressEventArgs(i + 1, list.Count));
                }
                // Work must return a value; this result is discarded.
                return 0;
            });
        }

        /// <summary>Every command's result sets, in order, in one DataSet; each command's own DataSet holds its part.</summary>
        private DataSet FillList(List<CommandParameter> list, CommandType type)
        {
            return Run("Get " + type, (con, tran) =>
            {
                var all = new DataSet();
                for (int i = 0; i < list.Count; i++)
                {
                    DataSet ds = Fill(con, tran, list[i], type);
                    foreach (DataTable t in ds.Tables)
                    {
                        // Each table is copied because a DataTable can belong to only one DataSet,
                        // and the original stays in the command's own DataSet.
                        DataTable copy = t.Copy();
                        // Names continue across commands. If command 1 gives "Table" and "Table1",
                        // command 2's "Table" is renamed "Table2".
                        copy.TableName = all.Tables.Count == 0 ? "Table" : "Table" + all.Tables.Count;
                        all.Tables.Add(copy);
                    }
                    OnProgressChanged?.Invoke(this, new ProgressEventArgs(i + 1, list.Count));
                }
                return all;
            });
        }

        public void ExecProc(ref CommandParameter param)
        {
            // The ref parameter is copied to a local because a lambda cannot capture a ref
            // parameter; the same object is updated either way.
            CommandParameter p = param;
            Run("ExecProc " + p.CommandText, (con, tran) => Exec(con, tran, p, CommandType.StoredProcedure));
        }

        public void ExecProc(ref List<CommandParameter> paramList)
        {
            ExecList(paramList, CommandType.StoredProcedure);
        }

        public DataSet GetProc(ref CommandParameter param)
        {
            CommandParameter p = param;
            return Run("GetProc " + p.CommandText, (con, tran) => Fill(con, tran, p, CommandType.StoredProcedure));
        }

        public DataSet GetProc(ref List<CommandParameter> paramList)
        {
            return FillList(paramList, CommandType.StoredProcedure);
        }

        public void GetDataSetProc(ref CommandParameter param)
        {
            // The returned DataSet is dropped; callers read the result from param.DataSet, which
            // Fill sets.
            GetProc(ref param);
        }

        public void GetDataSetProc(ref List<CommandParameter> paramList)
        {
            // The combined DataSet is dropped; each command's own DataSet holds only that
            // command's tables.
            FillList(paramList, CommandType.StoredProcedure);
        }

        public void ExecSqlParam(ref CommandParameter param)
        {
            CommandParameter p = param;
            Run("ExecSqlParam", (con, tran) => Exec(con, tran, p, CommandType.Text));
        }

        public void ExecSqlParam(ref List<CommandParameter> paramList)
        {
            ExecList(paramList, CommandType.Text);
        }

        public DataSet GetSqlParam(ref CommandParameter param)
        {
            CommandParameter p = param;
            return Run("GetSqlParam", (con, tran) => Fill(con, tran, p, CommandType.Text));
        }

        public DataSet GetSqlParam(ref List<CommandParameter> paramList)
        {
            return FillList(paramList, CommandType.Text);
        }

        public void GetDataSetSql(ref CommandParameter param)
        {
            GetSqlParam(ref param);
        }

        public void GetDataSetSql(ref List<CommandParameter> paramList)
        {
            FillList(paramList, CommandType.Text);
        }

        /// <summary>Runs SQL text (a statement or a batch) with the command's parameters.</summary>
        public void ExecCommand(ref CommandParameter param)
        {
            // This runs as CommandType.Text in its own transaction, exactly as ExecSqlParam does.
            ExecSqlParam(ref param);
        }

        /// <summary>The first column of the first row of the SQL text's result; null when there is no row.</summary>
        public object ExecuteScalar(string sql)
        {
            CommandParameter p = new CommandParameter(sql);
            return ExecuteScalar(ref p);
        }

        /// <summary>
        /// As ExecuteScalar(sql), with parameters; a CommandText that is a bare name (no spaces)
        /// is called as a stored procedure.
        /// </summary>
        public object ExecuteScalar(ref CommandParameter param)
        {
            CommandParameter p = param;
            // "dbo.GetCount" runs as a procedure. "SELECT 1" (it has a space) and "GetCount;" (it
            // has a semicolon) run as text.
            CommandType type = IsProcedureName(p.CommandText) ? CommandType.StoredProcedure : CommandType.Text;
            return Run("ExecuteScalar", (con, tran) =>
            {
                using (DbCommand cmd = CreateCommand(con, tran, p, type))
                {
                    object o = cmd.ExecuteScalar();
                    ReadOutputs(cmd, p);
                    // DBNull becomes null, so null means either no row or a NULL in the first
                    // column.
                    return o == DBNull.Value ? null : o;
                }
            });
        }

        /// <summary>ExecuteScalar as text; empty when there is no value.</summary>
        public string SelectOneValue(string sql)
        {
            return ConvertUtil.Instance.ToString(ExecuteScalar(sql));
        }

        private static bool IsProcedureName(string text)
        {
            // Empty or blank text is treated as SQL text rather than a procedure name.
            if (string.IsNullOrWhiteSpace(text)) return false;
            foreach (char c in text.Trim())
            {
                if (char.IsWhiteSpace(c) || c == '(' || c == ';') return false;
            }
            return true;
        }

        /// <summary>Hands one result set of a reader to DataTable.Load, which would otherwise read on into the next ones.</summary>
        private sealed class SingleResultReader : DbDataReader
        {
            private readonly DbDataReader r;
            public SingleResultReader(DbDataReader reader) { r = reader; }
            /// <summary>
            /// Returning false and making Close a no-op keep DataTable.Load from advancing or
            /// closing the shared reader; Fill decides when to move on.
            /// </summary>
            public override bool NextResult() { return false; }
            public override void Close() { }
            public override bool Read() { return r.Read(); }
            public override int Depth => r.Depth;
            public override bool IsClosed => r.IsClosed;
            public override int RecordsAffected => r.RecordsAffected;
            public override int FieldCount => r.FieldCount;
            public override bool HasRows => r.HasRows;
            public override object this[int ordinal] => r[ordinal];
            public override object this[string name] => r[name];
            public override bool GetBoolean(int ordinal) => r.GetBoolean(ordinal);
            public override byte GetByte(int ordinal) => r.GetByte(ordinal);
            public override long GetBytes(int ordinal, long dataOffset, byte[] buffer, int bufferOffset, int length) => r.GetBytes(ordinal, dataOffset, buffer, bufferOffset, length);
            public override char GetChar(int ordinal) => r.GetChar(ordinal);
            public override long GetChars(int ordinal, long dataOffset, char[] buffer, int bufferOffset, int length) => r.GetChars(ordinal, dataOffset, buffer, bufferOffset, length);
            public override string GetDataTypeName(int ordinal) => r.GetDataTypeName(ordinal);
            public override DateTime GetDateTime(int ordinal) => r.GetDateTime(ordinal);
            public override decimal GetDecimal(int ordinal) => r.GetDecimal(ordinal);
            public override double GetDouble(int ordinal) => r.GetDouble(ordinal);
            public override Type GetFieldType(int ordinal) => r.GetFieldType(ordinal);
            public override float GetFloat(int ordinal) => r.GetFloat(ordinal);
            public override Guid GetGuid(int ordinal) => r.GetGuid(ordinal);
            public override short GetInt16(int ordinal) => r.GetInt16(ordinal);
            public override int GetInt32(int ordinal) => r.GetInt32(ordinal);
            public override long GetInt64(int ordinal) => r.GetInt64(ordinal);
            public override string GetName(int ordinal) => r.GetName(ordinal);
            public override int GetOrdinal(string name) => r.GetOrdinal(name);
            public override string GetString(int ordinal) => r.GetString(ordinal);
            public override object GetValue(int ordinal) => r.GetValue(ordinal);
            public override int GetValues(object[] values) => r.GetValues(values);
            public override bool IsDBNull(int ordinal) => r.IsDBNull(ordinal);
            public override DataTable GetSchemaTable() => r.GetSchemaTable();
            /// <summary>
            /// The enumerator walks this wrapper, so enumeration also stops at the end of the
            /// current result set.
            /// </summary>
            public override System.Collections.IEnumerator GetEnumerator() => new DbEnumerator(this, false);
        }
    }
}
