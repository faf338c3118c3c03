/*
 * Wraps SQL Server access around one SqlConnection held by each instance. It offers select
 * overloads that fill a DataSet, DataTable, ArrayList or single string, and execute overloads that
 * run statements inside a transaction. Every query method first calls TryDBConnection to get an
 * open connection and holds a Monitor lock on it while the command runs. Its finally block then
 * calls InitDB, which closes the connection unless the instance was built to keep it. Database
 * failures are logged to the error log and log4net and come back as false or an empty string; a
 * null result container is shown in a message box and rethrown.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Data;
using System.Threading;
using System.Windows.Forms;


namespace ZENMETOR.Util
{
    #region "DBManager"

    /// <summary>
    /// Each instance owns at most one connection in m_cConn. With keep-connection off, that
    /// connection is reopened before and closed after every query. With it on, the first opened
    /// connection is reused, and no method here closes it.
    /// </summary>
    public class DBManager
    {
        /// <summary>
        /// intIndex is the count of statements executed so far in the batch, starting at 1. strMsg
        /// is the statement's first line, or empty when that line repeats the previous one.
        /// strQuery is the full statement, or empty in the same repeated case.
        /// </summary>
        public delegate void ExecuteEventHandler(object sender, int intIndex, String strMsg, String strQuery);
        public event ExecuteEventHandler eventExecute;
        /// <summary>
        /// Runs handlers synchronously on the executing thread while the connection lock and open
        /// transaction are held. A handler therefore finishes before the next statement runs, and
        /// anything it throws rolls back the whole batch.
        /// </summary>
        protected virtual void OnExecuteEvent(int _intIndex, string _strMsg, string _strQuery)
        {
            if (eventExecute != null)
            {
                eventExecute(this, _intIndex, _strMsg, _strQuery);
            }
        }

        #region "Member Variables"

        /// <summary>
        /// The string TryDBConnection opens with; it is set by the constructors and replaced by
        /// ChangeDB.
        /// </summary>
        private string m_strConnectionString = string.Empty;
        private string m_strID = "sa";
        private string m_strPW = "<DB_PASSWORD>";
        /// <summary>
        /// Overwritten by ChangeDB with the catalog most recently switched to.
        /// </summary>
        private string m_strDBName = "KIMCHI";
        private string connString = clsDBProcess.strcon;

        /// <summary>
        /// When true, one connection is reused across calls; when false, a fresh connection is
        /// opened per call and closed again by InitDB.
        /// </summary>
        private bool m_bIsKeepConnection;

        /// <summary>
        /// Null until the first TryDBConnection. In non-keep mode it stays non-null after InitDB
        /// but refers to a disposed connection, which the next TryDBConnection closes and replaces.
        /// </summary>
        private System.Data.SqlClient.SqlConnection m_cConn;

        #endregion

        #region "Constructor"

        /// <summary>
        /// Uses the process-wide connection string from clsDBProcess and opens per call.
        /// </summary>
        public DBManager()
        {
            m_bIsKeepConnection = false;
            m_strConnectionString = clsDBProcess.strcon;
        }

        /// <summary>
        /// Builds the string with SetConnectionString; the arguments are in host, user, password,
        /// catalog order, unlike the format's own placeholder order.
        /// </summary>
        public DBManager(string _strDBIP, string _strID, string _strPW, string _strDBName)
        {
            m_bIsKeepConnection = false;
            m_strConnectionString = SetConnectionString(_strDBIP, _strID, _strPW, _strDBName);
        }

        public DBManager(string _strConnectionString)
        {
            m_bIsKeepConnection = false;
            m_strConnectionString = _strConnectionString;
        }

        /// <summary>
        /// Same shared connection string as the default constructor, but lets the caller keep one
        /// connection open across calls.
        /// </summary>
        public DBManager(bool _bIsKeepConnection)
        {
            m_bIsKeepConnection = _bIsKeepConnection;
            m_strConnectionString = clsDBProcess.strcon;
        }

        public DBManager(bool _bIsKeepConnection, string _strDBIP, string _strID, string _strPW, string _strDBName)
        {
            m_bIsKeepConnection = _bIsKeepConnection;
            m_strConnectionString = SetConnectionString(_strDBIP, _strID, _strPW, _strDBName);
        }

        public DBManager(bool _bIsKeepConnection, string _strConnectionString)
        {
            m_bIsKeepConnection = _bIsKeepConnection;
            m_strConnectionString = _strConnectionString;
        }

        

        #endregion

        /// <summary>
        /// Calls clsDBProcess.ChangeDB first, then copies clsDBProcess.strcon into this instance.
        /// After a successful switch the instance uses the shared string even if it was built with
        /// its own.
        /// </summary>
        public bool ChangeDB(string _strCatalog)
        {
            clsDBProcess.ChangeDB(_strCatalog);

            // Without a connection, only the stored settings change, and the next open picks up
            // the new string.
            if (m_cConn == null)
            {
                m_strDBName = _strCatalog;
                m_strConnectionString = clsDBProcess.strcon;

                return true;
            }

            try
            {
                // ChangeDatabase needs an open connection, so a closed one is left as is and only
                // the stored string and catalog name are updated.
                if (m_cConn.State == ConnectionState.Open)
                    m_cConn.ChangeDatabase(_strCatalog);

                m_strDBName = _strCatalog;
                m_strConnectionString = clsDBProcess.strcon;

                return true;
            }
            catch (Exception e)
            {
                // On failure the stored catalog and string keep their old values, although
                // clsDBProcess has already been switched.
                clsUtil.writeerrlog(string.Format("[DBManager] {0} /r/n {1}", e.Message, e.StackTrace));
                clsUtil.L4NLogger.AppendLog(" DB Error ", Log4NetLogger.LogType.Error, e);
                return false;
            }
        }

        /// <summary>
        /// Example: ("host", "u", "p", "db") gives "Data Source=host;...User ID=u;Initial
        /// Catalog=db;...Password = p", because {2} is the catalog and {3} the password.
        /// </summary>
        public string SetConnectionString(string _strDBIP, string _strID, string _strPW, string _strDBName)
        {
            return string.Format(
                "Data Source={0};Persist Security Info=True;User ID={1};Initial Catalog={2};Connect Timeout=30;Password = {3}",
                _strDBIP, _strID, _strDBName, _strPW);
        }

        #region "Method"

        /// <summary>
        /// Returns true when m_cConn is open and usable for this call. In keep mode an existing
        /// connection is returned as is without checking its state; otherwise a new connection
        /// replaces the old one.
        /// </summary>
        [Obsolete]
        public bool TryDBConnection()
        {
            if (m_bIsKeepConnection == true)
            {
                if (m_cConn == null)
                {
                    // OpenDB hands back a disposed object on failure, so the field is nulled; the
                    // next call then tries to open again instead of reusing it.
                    if (OpenDB(out m_cConn, m_strConnectionString) == false)
                        m_cConn = null;
                    return m_cConn != null;
                }
                else
                    return true;
            }

            // In non-keep mode any earlier connection is released before opening a new one, so at
            // most one connection per instance is live.
            if (m_cConn != null)
            {
                m_cConn.Close();
                m_cConn.Dispose();
            }

            return OpenDB(out m_cConn, m_strConnectionString);
        }

        /// <summary>
        /// Called from every query method's finally block. This is what makes non-keep mode close
        /// the connection after each call.
        /// </summary>
        public void InitDB()
        {
            if (m_bIsKeepConnection == false)
                DisposeDB(ref m_cConn);
        }

        /// <summary>
        /// Always assigns a new SqlConnection to the out parameter. On an open failure it closes
        /// and disposes that object, logs the error and returns false, leaving the disposed object
        /// in the out parameter.
        /// </summary>
        [Obsolete]
        public bool OpenDB(out SqlConnection _cConn, string _strConnectionString)
        {
            _cConn = new SqlConnection();
            _cConn.ConnectionString = _strConnectionString;
            try
            {
                _cConn.Open();
                return true;
            }
            catch (Exception e)
            {
                if (_cConn != null)
                {
                    _cConn.Close();
                    _cConn.Dispose();
                }
                clsUtil.writeerrlog(string.Format("[DBManager] {0} /r/n {1}", e.Message, e.StackTrace));
                clsUtil.L4NLogger.AppendLog(" DB Error ", Log4NetLogger.LogType.Error, e);
                return false;
            }
        }

        /// <summary>
        /// Returns true for a null connection too. The finally block repeats Close and Dispose so
        /// the connection is released even if the first attempt threw; the caller's reference is
        /// not set to null.
        /// </summary>
        public bool DisposeDB(ref SqlConnection _cConn)
        {
            try
            {
                if (_cConn != null)
                {
                    _cConn.Close();
                    _cConn.Dispose();
                   
                }
                return true;
            }
            catch (Exception e)
            {
                clsUtil.writeerrlog(string.Format("[DBManager] {0} /r/n {1}", e.Message, e.StackTrace));
                clsUtil.L4NLogger.AppendLog(" DB Error ", Log4NetLogger.LogType.Error, e);
                return false;
            }
            finally
            {
                if (_cConn != null)
                {
                    _cConn.Close();
                    _cConn.Dispose();
                }
            }
        }
        #endregion

        #region "DataSet Method"

        /// <summary>
        /// Reset drops the DataSet's previous tables, relations and schema, so Fill builds fresh
        /// tables from this query's result sets. A null DataSet is reported in a message box and
        /// the exception is rethrown rather than returned as false.
        /// </summary>
        public bool SelectQuery(string _strQuery, DataSet _dsResult)
        {
            try
            {
                _dsResult.Reset();
            }
            catch (NullReferenceException e)
            {
                clsUtil.L4NLogger.AppendLog(" Null Ref Error ", Log4NetLogger.LogType.Error, e);
                MessageBox.Show(e.Message);
                throw e;
            }

            // No connection means nothing is filled and the caller gets false with an empty
            // DataSet.
            if (TryDBConnection() == false)
            {
                _dsResult = null;
                return false;
            }

            SqlCommand cmd = m_cConn.CreateCommand();
            SqlDataAdapter da = new SqlDataAdapter();

            try
            {
                // The lock on the connection object serializes commands from threads sharing this
                // instance, since one SqlConnection runs one command at a time.
                Monitor.Enter(m_cConn);
                cmd.Connection = m_cConn;
                cmd.CommandText = _strQuery;
                cmd.CommandTimeout = 30;
                da.SelectCommand = cmd;
                // Fill leaves an already open connection open, so closing it is left to InitDB in
                // the finally block.
                da.Fill(_dsResult);

                return true;
            }
            catch (Exception e)
            {
                clsUtil.writeerrlog(string.Format("[DBManager] {0} \r\n {1} \r\n {2}", e.Message, e.StackTrace, _strQuery));
                clsUtil.L4NLogger.AppendLog(" DB Error ", Log4NetLogger.LogType.Error, e);

                // The caller's DataSet is disposed on a fill error, so its contents should not be
                // used after a false result.
                if (_dsResult != null)
                    _dsResult.Dispose();

                _dsResult = null;
                return false;
            }
            finally
            {
                // Runs on both paths: it releases the lock, disposes the command and adapter, and
                // then closes the connection unless it is kept.
                Monitor.Exit(m_cConn);
                da.Dispose();
                cmd.Dispose();

                InitDB();
            }
        }

        /// <summary>
        /// ArrayList 가 Sql Query The SQL  형태, 한개의 실행 Change
        /// </summary>
        /// <param name="_iCollection"></param>
        /// <param name="_dsResult"></param>
        /// <returns></returns>
        public bool SelectQuery(ICollection _iCollection, DataSet _dsResult)
        {
            // MakeQuery joins the items into one batch. Fill then adds one table per
            // result-producing statement, named Table, Table1 and so on.
            string query = MakeQuery(_iCollection);

            return SelectQuery(query, _dsResult);
        }

        /// <summary>
        /// Returns the first column of the first row of the first table in _strResult. Both a
        /// failed query and an empty result give false with an empty string.
        /// </summary>
        public bool SelectQuery(string _strQuery, ref string _strResult)
        {
            using (DataSet _dsResult = new DataSet())
            {
                if (SelectQuery(_strQuery, _dsResult) == false)
                {
                    _strResult = string.Empty;
                    return false;
                }

                // Example: a query returning rows (5, "x") and (7, "y") sets _strResult to "5" and
                // returns true; zero rows returns false.
                if (_dsResult == null || _dsResult.Tables.Count == 0 || _dsResult.Tables[0].Rows.Count == 0)
                {
                    _strResult = string.Empty;
                    return false;
                }

                _strResult = _dsResult.Tables[0].Rows[0][0].ToString();
                return true;
            }
        }

        /// <summary>
        /// Clears the caller's list and then appends what clsUtil.dr2al produces from the result
        /// table. On false the list is left empty.
        /// </summary>
        public bool SelectQuery(string _strQuery, ArrayList _strResult)
        {
            try
            {
                _strResult.Clear();
            }
            catch (NullReferenceException e)
            {
                clsUtil.L4NLogger.AppendLog(" Null Ref Error ", Log4NetLogger.LogType.Error, e);
                MessageBox.Show(e.Message);
                throw e;
            }

            using (DataTable _dtResult = new DataTable())
            {
                // Goes through the DataTable overload, so connection handling, locking and logging
                // match the other selects.
                if (SelectQuery(_strQuery, _dtResult))
                {
                    ArrayList resultList = clsUtil.dr2al(_dtResult);

                    _strResult.AddRange(resultList);

                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Same first-cell lookup as the ref overload, but returns it directly. An error, an empty
        /// result and a genuinely empty first cell all come back as an empty string.
        /// </summary>
        public string SelectQuery(string _strQuery)
        {
            using (DataSet _dsResult = new DataSet())
            {
                if (SelectQuery(_strQuery, _dsResult) == false)
                    return string.Empty;

                if (_dsResult == null || _dsResult.Tables.Count == 0 || _dsResult.Tables[0].Rows.Count == 0)
                    return string.Empty;

                string strResult = _dsResult.Tables[0].Rows[0][0].ToString();
                return strResult;
            }
        }

        #endregion

        #region "DataTable Method"

        /// <summary>
        /// Rows, primary key and columns are all cleared so Fill rebuilds the schema from this
        /// query. Without this, leftover columns or a key from an earlier query would shape or
        /// merge the new rows.
        /// </summary>
        public bool SelectQuery(string _strQuery, DataTable _dtResult)
        {
            try
            {
                _dtResult.Clear();
                _dtResult.PrimaryKey = null;
                _dtResult.Columns.Clear();
            }
            catch (NullReferenceException e)
            {
                clsUtil.L4NLogger.AppendLog(" Null Ref Error ", Log4NetLogger.LogType.Error, e);
                MessageBox.Show(e.Message);
                throw e;
            }

            // Connection failure returns false and leaves the cleared table empty.
            if (TryDBConnection() == false)
            {
                _dtResult = null;
                return false;
            }

            SqlCommand cmd = m_cConn.CreateCommand();
            SqlDataAdapter da = new SqlDataAdapter();

            try
            {
                // Same per-connection lock as the DataSet select, so commands on one instance do
                // not overlap.
                Monitor.Enter(m_cConn);
                cmd.Connection = m_cConn;
                cmd.CommandText = _strQuery;
                cmd.CommandTimeout = 30;
                da.SelectCommand = cmd;
                da.Fill(_dtResult);

                return true;
            }
            catch (Exception e)
            {
                clsUtil.writeerrlog(string.Format("[DBManager] {0} \r\n {1} \r\n {2}", e.Message, e.StackTrace, _strQuery));
                clsUtil.L4NLogger.AppendLog(" DB Error ", Log4NetLogger.LogType.Error, e);

                // On a fill error the caller's table is disposed, so its contents should not be
                // used when false is returned.
                if (_dtResult != null)
                    _dtResult.Dispose();

                _dtResult = null;
                return false;
            }
            finally
            {
                Monitor.Exit(m_cConn);
                da.Dispose();
                cmd.Dispose();

                InitDB();
            }
        }
        #endregion

        #region "Execute Method"

        /// <summary>
        /// Runs one statement, which may be a multi-statement batch, inside its own transaction. It
        /// returns true only after Commit succeeds; any error rolls back and returns false.
        /// </summary>
        public bool ExecuteQuery(string _strQuery)
        {
            if (TryDBConnection() == false)
                return false;

            System.Data.SqlClient.SqlCommand cmd = m_cConn.CreateCommand();
            System.Data.SqlClient.SqlDataAdapter da = new System.Data.SqlClient.SqlDataAdapter();
            System.Data.SqlClient.SqlTransaction sqlTransaction = null;

            try
            {
                Monitor.Enter(m_cConn);
                cmd.Connection = m_cConn;
                cmd.CommandText = _strQuery;
                cmd.CommandTimeout = 30;

                // BeginTransaction runs after the lock is taken, so no other command on this
                // connection can start in the middle of it.
                sqlTransaction = m_cConn.BeginTransaction();
                cmd.Transaction = sqlTransaction;
                cmd.ExecuteNonQuery();
                sqlTransaction.Commit();

                return true;

            }
            catch (Exception e)
            {
                clsUtil.writeerrlog(string.Format("[DBManager] {0} \r\n {1} \r\n {2}", e.Message, e.StackTrace, _strQuery));
                clsUtil.L4NLogger.AppendLog(" DB Error ", Log4NetLogger.LogType.Error, e);
                try
                {
                    // Rolling back undoes every change the statement made, so a failed call leaves
                    // the database unchanged; rollback errors are only logged.
                    sqlTransaction.Rollback();
                }
                catch (Exception rollex)
                {
                    clsUtil.writeerrlog(string.Format("[DBManager(RollBack)] {0} /r/n {1}", rollex.Message, rollex.StackTrace));
                    clsUtil.L4NLogger.AppendLog(" DB Error ", Log4NetLogger.LogType.Error, e);
                }
            }
            finally
            {
                Monitor.Exit(m_cConn);
                da.Dispose();
                cmd.Dispose();
                if (sqlTransaction != null)
                    sqlTransaction.Dispose();

                InitDB();
            }

            // Reached only through the catch, because the success path returns from inside the
            // try.
            return (false);
        }

        /// <summary>
        /// Runs every non-empty string in the collection, in enumeration order, under one
        /// transaction. The first failure rolls back all earlier statements in the batch, and
        /// raises eventExecute as statements complete.
        /// </summary>
        public bool ExecuteQuery(ICollection _iCollection)
        {
            if (TryDBConnection() == false)
                return false;

            System.Data.SqlClient.SqlCommand cmd = m_cConn.CreateCommand();
            System.Data.SqlClient.SqlDataAdapter da = new System.Data.SqlClient.SqlDataAdapter();
            System.Data.SqlClient.SqlTransaction sqlTransaction = null;

            // Holds the statement being run so the catch can log the one that failed.
            string _strQuery = string.Empty;

            try
            {
                Monitor.Enter(m_cConn);
                cmd.Connection = m_cConn;
                cmd.CommandTimeout = 30;

                sqlTransaction = m_cConn.BeginTransaction();
                cmd.Transaction = sqlTransaction;

                int intRowIndex = 0;
                string strSelectName = string.Empty;
                // Items that are not strings, or are null or empty, are skipped and not counted in
                // intRowIndex.
                foreach (object obj in _iCollection)
                {
                    _strQuery = obj as string;
                    if (string.IsNullOrEmpty(_strQuery) == false)
                    {
                        cmd.CommandText = _strQuery;
                        cmd.ExecuteNonQuery();

                        intRowIndex++;

                        // Event 발생시키기
                        if (_strQuery.Length > 0 && _strQuery.IndexOf(Environment.NewLine) > 0)
                        {
                            if (strSelectName != _strQuery.Substring(0, _strQuery.IndexOf(Environment.NewLine)))
                            {
                                strSelectName = _strQuery.Substring(0, _strQuery.IndexOf(Environment.NewLine));
                                OnExecuteEvent(intRowIndex, strSelectName, _strQuery);
                            }
                            else
                                OnExecuteEvent(intRowIndex, string.Empty, string.Empty);
                        }
                    }
                }

                // Commit happens only after every statement has succeeded, so subscribers may have
                // seen progress for work that is later rolled back.
                sqlTransaction.Commit();

                return true;

            }
            catch (Exception e)
            {
                clsUtil.writeerrlog(string.Format("[DBManager] {0} \r\n {1} \r\n {2}", e.Message, e.StackTrace, _strQuery));
                clsUtil.L4NLogger.AppendLog(" DB Error ", Log4NetLogger.LogType.Error, e);
                try
                {
                    sqlTransaction.Rollback();
                }
                catch (Exception rollex)
                {
                    clsUtil.writeerrlog(string.Format("[DBManager(RollBack)] {0} /r/n {1}", rollex.Message, rollex.StackTrace));
                    clsUtil.L4NLogger.AppendLog(" DB Error ", Log4NetLogger.LogType.Error, e);
                }
            }
            finally
            {
                Monitor.Exit(m_cConn);
                da.Dispose();
                cmd.Dispose();
                if (sqlTransaction != null)
                    sqlTransaction.Dispose();

                InitDB();
            }
            return (false);
        }

        /// <summary>
        /// Joins non-empty string items into one batch, ending each with ";\n". Example: {"SELECT
        /// 1", null, "SELECT 2"} gives "SELECT 1;\nSELECT 2;\n", and an empty collection gives an
        /// empty string.
        /// </summary>
        public string MakeQuery(ICollection _iCollection)
        {
            System.Text.StringBuilder strbldrQuery = new System.Text.StringBuilder();

            foreach (object obj in _iCollection)
            {
                string strQuery = obj as string;

                if (string.IsNullOrEmpty(strQuery) == false)
                    strbldrQuery.Append(string.Format("{0};\n", strQuery));
            }
            return strbldrQuery.ToString();
        }

        /// <summary>
        /// Binds the caller's prepared command, parameters included, to this connection and runs it
        /// in a transaction. The command is not disposed here, so it stays owned by the caller.
        /// </summary>
        public bool ExecuteQuery(System.Data.SqlClient.SqlCommand cmd)
        {
            if (TryDBConnection() == false)
                return false;

            System.Data.SqlClient.SqlTransaction sqlTransaction = null;

            string _strQuery = string.Empty;

            try
            {
                Monitor.Enter(m_cConn);
                cmd.Connection = m_cConn;
                cmd.CommandTimeout = 30;

                // CommandText is captured before execution so the catch can log it.
                _strQuery = cmd.CommandText;

                sqlTransaction = m_cConn.BeginTransaction();
                cmd.Transaction = sqlTransaction;

                cmd.ExecuteNonQuery();
                sqlTransaction.Commit();
                return true;
            }
            catch (Exception e)
            {
                clsUtil.writeerrlog(string.Format("[DBManager] {0} \r\n {1} \r\n {2}", e.Message, e.StackTrace, _strQuery));
                clsUtil.L4NLogger.AppendLog(" DB Error ", Log4NetLogger.LogType.Error, e);
                try
                {
                    sqlTransaction.Rollback();
                }
                catch (Exception rollex)
                {
                    clsUtil.writeerrlog(string.Format("[DBManager(RollBack)] {0} /r/n {1}", rollex.Message, rollex.StackTrace));
                    clsUtil.L4NLogger.AppendLog(" DB Error ", Log4NetLogger.LogType.Error, e);
                }
            }
            finally
            {
                Monitor.Exit(m_cConn);

                InitDB();
            }
            return (false);
        }


        //parameter를 여러개로 받는 경우
        public bool ExecuteQuery(List<System.Data.SqlClient.SqlCommand> cmdlist)
        {
            if (TryDBConnection() == false)
                return false;

            m_cConn.CreateCommand();
            System.Data.SqlClient.SqlTransaction sqlTransaction = null;

            string _strQuery = string.Empty;

            try
            {
                Monitor.Enter(m_cConn);
                sqlTransaction = m_cConn.BeginTransaction();

                foreach (SqlCommand command in cmdlist)
                {
                    // Updated per command so the log names the one that failed.
                    _strQuery = command.CommandText;
                    command.Connection = m_cConn;
                    command.CommandTimeout = 30;

                    command.Transaction = sqlTransaction;

                    command.ExecuteNonQuery();
                }

                sqlTransaction.Commit();
                return true;
            }
            catch (Exception e)
            {
                clsUtil.writeerrlog(string.Format("[DBManager] {0} \r\n {1} \r\n {2}", e.Message, e.StackTrace, _strQuery));
                clsUtil.L4NLogger.AppendLog(" DB Error ", Log4NetLogger.LogType.Error, e);
                try
                {
                    sqlTransaction.Rollback();
                }
                catch (Exception rollex)
                {
                    clsUtil.writeerrlog(string.Format("[DBManager(RollBack)] {0} /r/n {1}", rollex.Message, rollex.StackTrace));
                    clsUtil.L4NLogger.AppendLog(" DB Error ", Log4NetLogger.LogType.Error, e);
                }
            }
            finally
            {
                Monitor.Exit(m_cConn);

                InitDB();
            }
            return (false);
        }

        #endregion

        #region "SqlCommand Execute Method"

        /// <summary>
        /// Fills the caller's DataSet from a prepared command with its parameters. Unlike the
        /// string overload, the DataSet is not disposed on error, and the command stays owned by
        /// the caller.
        /// </summary>
        public bool SelectQuery(System.Data.SqlClient.SqlCommand cmd, DataSet _dsResult)
        {
            try
            {
                _dsResult.Reset();
            }
            catch (NullReferenceException e)
            {
                clsUtil.L4NLogger.AppendLog(" Null Ref Error ", Log4NetLogger.LogType.Error, e);
                MessageBox.Show(e.Message);
                throw e;
            }

            // No connection returns false without touching the command.
            if (TryDBConnection() == false)
            {
                return false;
            }

            System.Data.SqlClient.SqlDataAdapter da = new System.Data.SqlClient.SqlDataAdapter();

            try
            {
                Monitor.Enter(m_cConn);
                cmd.Connection = m_cConn;
                cmd.CommandTimeout = 30;
                da.SelectCommand = cmd;
                da.Fill(_dsResult);

                return true;
            }
            catch (Exception e)
            {
                clsUtil.writeerrlog(string.Format("[DBManager] {0} \r\n {1} \r\n {2}", e.Message, e.StackTrace, cmd.CommandText));
                clsUtil.L4NLogger.AppendLog(" DB Error ", Log4NetLogger.LogType.Error, e);
                return false;
            }
            finally
            {
                Monitor.Exit(m_cConn);
                da.Dispose();

                InitDB();
            }
        }

        /// <summary>
        /// Same schema reset as the string DataTable select, so Fill rebuilds columns from this
        /// command's result.
        /// </summary>
        public bool SelectQuery(System.Data.SqlClient.SqlCommand cmd, DataTable _dtResult)
        {
            try
            {
                _dtResult.Clear();
                _dtResult.PrimaryKey = null;
                _dtResult.Columns.Clear();
            }
            catch (NullReferenceException e)
            {
                clsUtil.L4NLogger.AppendLog(" Null Ref Error ", Log4NetLogger.LogType.Error, e);
                MessageBox.Show(e.Message);
                throw e;
            }

            if (TryDBConnection() == false)
            {
                return false;
            }

            System.Data.SqlClient.SqlDataAdapter da = new System.Data.SqlClient.SqlDataAdapter();
            try
            {
                Monitor.Enter(m_cConn);
                cmd.Connection = m_cConn;
                cmd.CommandTimeout = 30;
                da.SelectCommand = cmd;

                da.Fill(_dtResult);

                return true;
            }
            catch (Exception e)
            {
                clsUtil.writeerrlog(string.Format("[DBManager] {0} \r\n {1} \r\n {2}", e.Message, e.StackTrace, cmd.CommandText));
                clsUtil.L4NLogger.AppendLog(" DB Error ", Log4NetLogger.LogType.Error, e);
                return false;
            }
            finally
            {
                Monitor.Exit(m_cConn);
                da.Dispose();

                InitDB();
            }
        }

        /// <summary>
        /// Returns the command's first column of the first row through ExecuteScalar. Errors, a
        /// missing connection, no rows and a database NULL all produce an empty string.
        /// </summary>
        public string SelectQuery(System.Data.SqlClient.SqlCommand cmd)
        {
            string _strResult = string.Empty;

            if (TryDBConnection() == false)
            {
                return _strResult;
            }

            System.Data.SqlClient.SqlDataAdapter da = new System.Data.SqlClient.SqlDataAdapter();

            try
            {
                Monitor.Enter(m_cConn);
                cmd.Connection = m_cConn;
                cmd.CommandTimeout = 30;

                object result = cmd.ExecuteScalar();

                // ExecuteScalar gives null for no rows and DBNull.Value for a NULL cell. Both map
                // to empty; for example, a COUNT of 3 returns "3".
                if (result != null && result != DBNull.Value)
                {
                    _strResult = result.ToString();
                }

                return _strResult;
            }
            catch (Exception e)
            {
                clsUtil.writeerrlog(string.Format("[DBManager] {0} \r\n {1} \r\n {2}", e.Message, e.StackTrace, cmd.CommandText));
                clsUtil.L4NLogger.AppendLog(" DB Error ", Log4NetLogger.LogType.Error, e);
                return _strResult;
            }
            finally
            {
                // The adapter created above is only disposed here; the result comes from
                // ExecuteScalar.
                Monitor.Exit(m_cConn);
                da.Dispose();

                InitDB();
            }
        }
        #endregion
    }
    #endregion
}
