/*
 * Wraps SQL Server access for a WinForms app in static methods, and adds grid and edit-box value
 * helpers. init builds the shared connection string strcon from ini settings. It builds either a
 * plain string around DBName or, when encryption is on, the provider's string for the CurrentDB
 * key. Nearly every query and exec method opens its own short-lived connection through
 * CreateSqlConnection; only OpenDB and CloseDB share the static ldbcon. The ChangeDB methods test
 * the current connection, switch the key or name, and rerun init. Failures are mostly logged,
 * shown in a message box and returned as -1 or an empty string.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Data.SqlTypes;
using System.Data.SqlClient;
using System.Windows.Forms;
using System.Data;
using System.Diagnostics;
using C1.Win.C1FlexGrid;
namespace ZENMETOR.Util
{
    
    public class clsDBProcess
    {
        
        /// <summary>
        /// Server address read from the ini DBIP entry by init; only the unencrypted connection
        /// string uses it.
        /// </summary>
        private static  string strdbserver="";
        /// <summary>
        /// Connection string that every method here passes to CreateSqlConnection. It stays empty
        /// until init runs, so any query made before init throws InvalidOperationException from
        /// CreateSqlConnection.
        /// </summary>
        internal static string strcon = "";
        [Obsolete]
        static SqlConnection ldbcon=null;
        private static string dbname = string.Empty;
        /// <summary>
        /// INI의 DBNAME 값으로 접근하며 기본값은 KIMCHI, LIVE, TRAINIG DB 교체시 변경 될 수 있다. 
        /// </summary>
        public static string DBName
        {
            get
            {
                // The ini lookup runs only while the cached name is null or empty, so later edits
                // to the ini DBNAME entry are ignored until the setter or ChangeDB replaces the
                // value.
                if (string.IsNullOrEmpty(dbname))
                {
                    // Falls back to the hard-coded name when the ini entry is missing or empty.
                    string defaultvalue = "KIMCHI";
                    string val = clsUtil.readini("DB", "DBNAME");
                    if (!string.IsNullOrEmpty(val)) defaultvalue = val;
                    dbname = defaultvalue;
                }
                return dbname;
            }
            protected set
            {
                dbname = value;
            }
        }

        /// <summary>
        /// Ini key code handed to IniDatabaseInfoProvider; it only affects the connection string
        /// when useEncryption is true.
        /// </summary>
        private static string currentDBSetup = string.Empty;
        public static string CurrentDBSetup
        {
            get { return currentDBSetup; }
        }

        /// <summary>
        /// Set by init from the ini UseEnc entry. It picks which of init's two branches builds
        /// strcon.
        /// </summary>
        private static bool useEncryption = false;

        /// <summary>
        /// Records the live key both in memory and in the ini, so a later init, which rereads
        /// CurrentDB from the ini, keeps the same choice.
        /// </summary>
        public static void SetToLiveDB()
        {
            currentDBSetup = ZENMETOR.Util.Security.IniDatabaseInfoProvider.DBKeyCode;
            clsUtil.writeini("DB", "CurrentDB", currentDBSetup);
        }

        /// <summary>
        /// Same as SetToLiveDB but with the training key; the ini write is what makes the choice
        /// survive init.
        /// </summary>
        public static void SetToTrainingDB()
        {
            currentDBSetup = ZENMETOR.Util.Security.IniDatabaseInfoProvider.TrainingDBKeyCode;
            clsUtil.writeini("DB", "CurrentDB", currentDBSetup);
        }

        /// <summary>
        /// Returns whatever connection string the provider derives for the given ini key code.
        /// </summary>
        private static string getConnectionString(string DBinikeycode)
        {
            ZENMETOR.Util.Security.IniDatabaseInfoProvider dbinfo = new ZENMETOR.Util.Security.IniDatabaseInfoProvider(DBinikeycode);

            return dbinfo.ConnectionString;
 
        }

        /// <summary>
        /// Must run before any query, and again after any change of DB name or key, because strcon
        /// is only rebuilt here. Either branch replaces strcon completely.
        /// </summary>
        public static void init()
        {
            strdbserver = clsUtil.readini("DB", "DBIP");
            // Only the exact text "1" enables encryption; any other value, including an empty
            // entry, leaves the plain branch in use.
            useEncryption = clsUtil.readini("DB", "UseEnc") == "1" ? true : false;
            
            // The plain branch uses the server address and DBName but leaves currentDBSetup
            // untouched.
            if( useEncryption == false )
                strcon = "Data Source=" + strdbserver + ";Persist Security Info=True;User ID=sa;Initial Catalog=" + DBName + ";Connect Timeout=30;Password =__DB_PASSWORD__";
            else
            {

                // The encrypted branch ignores DBName and the server address and takes everything
                // from the provider keyed by CurrentDB.
                currentDBSetup = clsUtil.readini("DB", "CurrentDB");

                // A blank key defaults to live; SetToLiveDB also writes that key to the ini.
                if (currentDBSetup.Trim() == String.Empty)
                {
                    SetToLiveDB();
                }

                strcon = getConnectionString(currentDBSetup);

                // Writes the key back so the ini always holds the key that strcon was actually
                // built from.
                clsUtil.writeini("DB", "CurrentDB", currentDBSetup);

            }
        }

        /// <summary>
        /// C1Global의 커넥션 사용을 제거하기 위해 추가 됨
        /// </summary>
        /// <exception cref="InvalidOperationException">Connection string is null</exception>
        /// <exception cref="InvalidOperationException">Connection string is empty</exception>
        /// <returns></returns>

        public static SqlConnection CreateSqlConnection()
        {
            // Returns a new, unopened connection that the caller owns and must dispose; each call
            // gives a separate connection.
            if (strcon == null) throw new InvalidOperationException("Connection string is null");
            if (string.Empty.Equals(strcon)) throw new InvalidOperationException("Connection string is empty");
            return new SqlConnection(strcon);
        }

        /// <summary>
        /// Returns 0 when the shared connection already exists (reopening it if closed), 1 when a
        /// new one is created and opened, and -1 on SqlException after showing the message.
        /// InvalidOperationException, such as an empty connection string, is logged and rethrown
        /// instead.
        /// </summary>
        [Obsolete("Use CreateSqlConnction()", false)]
        public static int OpenDB()
        {
            try
            {
                if (ldbcon != null)
                {
                    clsUtil.writeinfolog("이미 접속된DB 재사용");
                    if (ldbcon.State == ConnectionState.Closed)
                    {
                        ldbcon.Open();
                    }
                    return 0;
                }
                else
                {
                    if (ldbcon != null) ldbcon.Dispose();
                    ldbcon = null;
                }
                ldbcon = new SqlConnection();
                ldbcon.ConnectionString = strcon;
                ldbcon.Open();
                return 1;
            }
            catch (SqlException e)
            {
                clsUtil.writeerrlog(e.Message + e.StackTrace);
                clsUtil.L4NLogger.AppendLog("DB Error ", Log4NetLogger.LogType.Error, e);
                MessageBox.Show(e.Message);
                return -1;
            }
            catch (InvalidOperationException e)
            {
                clsUtil.writeerrlog(e.Message + e.StackTrace);
                clsUtil.L4NLogger.AppendLog("DB setting is not set properly", Log4NetLogger.LogType.Error, e);
                
                throw e;
            }
        }

        /// <summary>
        /// Closes the shared connection if open, then always disposes it and sets it to null in
        /// finally, so the next OpenDB builds a new connection from the current strcon.
        /// </summary>
        [Obsolete("Use CreateSqlConnction()", false)]
        public static void CloseDB()
        {
            try
            {
                if (ldbcon != null && ldbcon.State.Equals(ConnectionState.Open))
                    ldbcon.Close();
            }
            catch (SqlException e)
            {
                clsUtil.writeerrlog(e.Message + e.StackTrace);
                clsUtil.L4NLogger.AppendLog(" DB Error ", Log4NetLogger.LogType.Error, e);
                MessageBox.Show(e.Message);
            }
            finally
            {
                if (ldbcon != null) ldbcon.Dispose();
                ldbcon = null;
            }
        }

        /// <summary>
        /// Runs one statement through the array overload, so it gets the same transaction, logging
        /// and return codes.
        /// </summary>
        [Obsolete("Use DBExec(SqlCommand sqlcmd)", false)]
        public static int DBExec(string _strsql)
        {
            return DBExec(new string[] { _strsql });
        }

        [Obsolete("Use DBEx(SqlCommandList clist)", false)]
        public static int DBExec(string[] _strsql)
        {
            // Wait cursor for the whole batch; finally puts back the default cursor on every exit
            // path.
            Cursor.Show();
            Cursor.Current = Cursors.WaitCursor;
            // Holds the statement last handed to the server, so the error log can name the one
            // that failed.
            string execSql = "";
            try
            {
                using (SqlConnection _con = CreateSqlConnection())
                {
                    _con.Open();
                    using (SqlTransaction _tran = _con.BeginTransaction())
                    {
                        using (SqlCommand cmd = new SqlCommand())
                        {
                            for (int k = 0; k < _strsql.Length; k++)
                            {
                                if (_strsql[k] != null && !"".Equals(_strsql[k]))
                                {
                                    cmd.Connection = _con;
                                    cmd.Transaction = _tran;
                                    cmd.CommandText = _strsql[k];
                                    execSql = _strsql[k];
                                    cmd.ExecuteNonQuery();

                                    // Logged only after success, so the info log lists just the
                                    // statements that ran.
                                    clsUtil.writeinfolog("[DB]\t" + _strsql[k]);
                                }
                            }
                            _tran.Commit();
                            return 0;
                        }
                    }
                }
            }
            catch (SqlException e)
            {
                clsUtil.writeerrlog("[DB]\t" + e.Message);
                clsUtil.writeerrlog("[DB]\t" + execSql);
                clsUtil.L4NLogger.AppendLog(" DB Error ", Log4NetLogger.LogType.Error, e);
                MessageBox.Show(e.Message);
                return -1;
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        [Obsolete]
        public static int DBExec(ArrayList sqlal)
        {
            Cursor.Show();
            Cursor.Current = Cursors.WaitCursor;
            string execSql = "";
            try
            {
                using (SqlConnection _con = CreateSqlConnection())
                {
                    _con.Open();
                    using (SqlTransaction _tran = _con.BeginTransaction())
                    {
                        using (SqlCommand cmd = new SqlCommand())
                        {
                            foreach (object item in sqlal)
                            {
                                if (item == null || item.ToString() == "")
                                    continue;

                                execSql = (string)item;
                                cmd.Connection = _con;
                                cmd.Transaction = _tran;
                                cmd.CommandText = execSql;
                                clsUtil.writeinfolog("[DB]\t" + execSql);
                                cmd.ExecuteNonQuery();
                            }
                            _tran.Commit();
                            return 0;
                        }
                    }
                }
            }
            catch (SqlException e)
            {
                clsUtil.writeerrlog("[DB]\t" + e.Message);
                clsUtil.writeerrlog("[DB]\t" + execSql);
                clsUtil.L4NLogger.AppendLog(" DB Error ", Log4NetLogger.LogType.Error, e);
                MessageBox.Show(e.Message);
                return -1;
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        [Obsolete]
        public static int DBExecCreate(ArrayList sqlal)
        {
            Cursor.Show();
            Cursor.Current = Cursors.WaitCursor;
            int failCount = 0;
            try
            {
                using (SqlConnection _con = CreateSqlConnection())
                {
                    _con.Open();
                    using (SqlCommand cmd = new SqlCommand())
                    {
                        foreach (object item in sqlal)
                        {
                            if (item == null || item.ToString() == "")
                                continue;

                            // The per-statement catch lets the loop go on to the next statement
                            // after a failure.
                            try
                            {
                                cmd.Connection = _con;
                                cmd.CommandText = (string)item;
                                cmd.ExecuteNonQuery();
                            }
                            catch (SqlException ex)
                            {
                                clsUtil.L4NLogger.AppendLog(" DBExecCreate Error ", Log4NetLogger.LogType.Error, ex);
                                failCount++;
                            }
                        }
                        return failCount;
                    }
                }
            }
            catch (SqlException e)
            {
                clsUtil.L4NLogger.AppendLog(" DB Error ", Log4NetLogger.LogType.Error, e);
                MessageBox.Show(e.Message);
                return -1;
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        [Obsolete]
        public static int DBExecCreate(string sqlstr)
        {
            Cursor.Show();
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                using (SqlConnection _con = CreateSqlConnection())
                {
                    _con.Open();
                    using (SqlCommand cmd = new SqlCommand(sqlstr, _con))
                    {
                        if (!string.IsNullOrEmpty(sqlstr))
                        {
                            try
                            {
                                cmd.ExecuteNonQuery();
                            }
                            catch (SqlException ex)
                            {
                                clsUtil.L4NLogger.AppendLog(" DBExecCreate Error ", Log4NetLogger.LogType.Error, ex);
                                return -1;
                            }
                        }
                        return 0;
                    }
                }
            }
            catch (SqlException e)
            {
                clsUtil.L4NLogger.AppendLog(" DB Error ", Log4NetLogger.LogType.Error, e);
                MessageBox.Show(e.Message);
                return -1;
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        #region DBSelect

        [Obsolete("Use DBSelect(SqlCommand sqlcmd, DataTable outdt)", false)]
        public static int DBSelect(string _strsql, ArrayList _al)
        {
            Cursor.Show();
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                _al.Clear();
            }
            catch (NullReferenceException e)
            {
                clsUtil.L4NLogger.AppendLog(" Null Ref Error ", Log4NetLogger.LogType.Error, e);

                MessageBox.Show(e.Message);
                return -1;
            }
            DataTable tmptable = new DataTable();

            try
            {
                if (DBSelect(_strsql, tmptable) == 0)
                {
                    foreach (DataRow dr in tmptable.Rows)
                    {
                        string[] arrTemp;
                        arrTemp = new string[tmptable.Columns.Count];

                        for (int i = 0; i < tmptable.Columns.Count; i++)
                        {
                            // Database nulls become empty strings, since DBNull.ToString() returns
                            // "".
                            arrTemp[i] = dr[i].ToString();
                        }
                        _al.Add(arrTemp);
                    }
                }
                else
                {
                    return -1;
                }
                return 0;
            }
            catch (Exception e)
            {
                clsUtil.writeerrlog("[DB]\t" + _strsql);
                clsUtil.writeerrlog("[DB]\t" + e.Message);
                clsUtil.L4NLogger.AppendLog(" DB Error ", Log4NetLogger.LogType.Error, e);

                MessageBox.Show(e.Message);
                return -1;
            }
            finally
            {
                Cursor.Current = Cursors.Default;
                // finally also disposes the temporary table, which is only needed while the rows
                // are copied.
                if (tmptable != null) tmptable.Dispose();
            }
        }
        [Obsolete("Use DBSelect(string sql)", false)]
        public static int DBSelect(string[] _strsql, ArrayList _al)
        {
            try
            {
                _al.Clear();
            }
            catch (NullReferenceException e)
            {
                clsUtil.L4NLogger.AppendLog(" Null Ref Error ", Log4NetLogger.LogType.Error, e);

                MessageBox.Show(e.Message);
                return -1;
            }
            // The initial -100 is never returned; each iteration overwrites it before it is
            // checked.
            int iResult = -100;
            for (int i = 0; i < _strsql.Length; i++)
            {
                ArrayList tempal = new ArrayList();

                iResult = DBSelect(_strsql[i], tempal);

                if (iResult == 0)
                {
                    _al.Add(tempal);
                }
                else
                {
                    return iResult;
                }
            }
            return 0;
        }
        [Obsolete("Use DBSelect(SqlCommand sql)", false)]
        public static string DBSelect(string _strsql)
        {
            int iResult = -100;
            ArrayList retar = new ArrayList();
            iResult = DBSelect(_strsql, retar);
            if (iResult == 0)
            {
                if (retar.Count != 0)
                {
                    string[] getstr = (string[])retar[0];
                    return getstr[0];

                }
                return "";
            }
            return "";
        }

        [Obsolete("Use DBSelect(SqlCommand sqlcmd, DataSet outds)", false)]
        public static int DBSelect(string _strsql, DataSet outds)
        {
            try
            {
                outds.Reset();
            }
            catch (NullReferenceException e)
            {
                clsUtil.L4NLogger.AppendLog(" Null Ref Error ", Log4NetLogger.LogType.Error, e);

                MessageBox.Show(e.Message);
                return -1;
            }
            try
            {
                using (SqlConnection cn = CreateSqlConnection())
                {
                    // There is no explicit Open here; SqlDataAdapter.Fill opens a closed
                    // connection itself and closes it again afterwards.
                    using (SqlDataAdapter cmd = new SqlDataAdapter(_strsql, cn))
                    {
                        cmd.Fill(outds);
                    }
                }

                return 0;
            }
            catch (Exception e)
            {
                clsUtil.writeerrlog(e.Message + e.StackTrace);
                clsUtil.writeerrlog(_strsql);
                clsUtil.L4NLogger.AppendLog(" DB Error ", Log4NetLogger.LogType.Error, e);
                MessageBox.Show(e.Message);
                return -1;
            }
        }

        [Obsolete("Use DBSelect(SqlCommand sqlcmd, DataSet outds)", false)]
        public static int DBSelect(ArrayList alquery, DataSet outds)
        {
            string execQuery = "";

            foreach (string strsql in alquery)
            {
                execQuery = execQuery + strsql + "; ";
            }

            return DBSelect(execQuery, outds);

        }
        [Obsolete("Use DBSelect(SqlCommand sqlcmd, DataTable outdt)", false)]
        public static int DBSelect(string _strsql, DataTable outdt)
        {
            try
            {
                outdt.Clear();
                outdt.PrimaryKey = null;
                outdt.Columns.Clear();
            }
            catch (NullReferenceException e)
            {
                clsUtil.L4NLogger.AppendLog(" Null Ref Error ", Log4NetLogger.LogType.Error, e);

                MessageBox.Show(e.Message);
                return -1;
            }
            try
            {
                using (SqlConnection cn = CreateSqlConnection())
                {
                    using (SqlCommand cmd = new SqlCommand(_strsql, cn))
                    {
                        using (SqlDataAdapter adapter = new SqlDataAdapter(cmd))
                        {
                            adapter.Fill(outdt);
                            return 0;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                clsUtil.writeerrlog(e.Message + e.StackTrace);
                clsUtil.writeerrlog(_strsql);
                clsUtil.L4NLogger.AppendLog(" DB Error ", Log4NetLogger.LogType.Error, e);
                MessageBox.Show(e.Message);
                return -1;
            }
        }

        #endregion

        /// <summary>
        /// Tests the current connection first and, if that works, returns to the live key and the
        /// ini or default DB name, then rebuilds strcon through init. The test sits outside the
        /// try, so an exception from CreateSqlConnection inside TestDB reaches the caller rather
        /// than becoming false.
        /// </summary>
        public static bool ChangeDB()
        {
            if (!TestDB())
            {
                return false;
            }

            try
            {
                // 기본 DB 값 LIVE로 수정
                SetToLiveDB();

                // Repeats the DBName getter's fallback, because the cached name must be replaced
                // rather than read back.
                DBName = "KIMCHI";
                string val = clsUtil.readini("DB", "DBNAME");
                if (!string.IsNullOrEmpty(val)) DBName = val;

                // init does the actual switch; before this call strcon still points at the
                // previous database.
                init();
                return true;
            }
            catch (Exception e)
            {
                clsUtil.L4NLogger.AppendLog("Chage DB Error", Log4NetLogger.LogType.Error, e);
                return false;
            }
        }

        /// <summary>
        /// 실행 중 DB 교체 시 문제를 피하기 위해 에러 관련 핸들링 진행
        /// </summary>
        /// <returns></returns>
        public static bool TestDB()
        {
            using (SqlConnection conn = clsDBProcess.CreateSqlConnection())
            {
                try
                {
                    conn.Open();
                    conn.Close();
                    return true;
                }
                catch (SqlException e)
                {
                    clsUtil.L4NLogger.AppendLog("Error TestDB", Log4NetLogger.LogType.Info, e);
                    return false;
                }
                catch (Exception e)
                {
                    clsUtil.L4NLogger.AppendLog("Error TestDB", Log4NetLogger.LogType.Error, e);
                    return false;
                }
            }
        }


        //---------------------------------------------
        /// <summary>
        /// DB명에 따라 변경 됨
        /// </summary>
        /// <param name="_dbname"> KIMCHI, KIMCHI_TRAINING </param>
        /// <returns></returns>
        public static bool ChangeDB(string _dbname)
        {
            if (!TestDB())
            {
                return false;
            }
            try
            {
                string name1 = "KIMCHI";
                string val = clsUtil.readini("DB", "DBNAME");
                if (!string.IsNullOrEmpty(val)) name1 = val;

                // The argument is upper-cased and trimmed before comparison, while the ini value
                // is compared exactly as read.
                if (_dbname.ToUpper().Trim() == name1)
                {
                    SetToLiveDB();
                }
                else if (_dbname.ToUpper().Trim() == "KIMCHI_TRAINING")
                {
                    SetToTrainingDB();
                }
                else
                {
                    currentDBSetup = _dbname;
                }

                // The name is stored as passed, untrimmed; init's plain branch puts this value
                // into the connection string.
                DBName = _dbname;
                init();
                return true;
            }
            catch (Exception e)
            {
                clsUtil.L4NLogger.AppendLog("Chage DB Error", Log4NetLogger.LogType.Error, e);
                return false;
            }
        }

        [Obsolete("Use DBExecCreate with SqlCommand", false)]
        public static int DBExceWithoutTran(string _sql)
        {
            try
            {
                using (SqlConnection _con = CreateSqlConnection())
                {
                    using (SqlCommand cmd = new SqlCommand(_sql, _con))
                    {

                        _con.Open();
                        cmd.CommandTimeout = 30;//20151124 강제로 타임 아웃 30.
                        cmd.ExecuteNonQuery();
                        return 0;
                    }
                }
            }
            catch (Exception e)
            {
                clsUtil.writeerrlog("[DB]\t" + _sql);
                clsUtil.writeerrlog("[DB]\t" + e.Message);
                clsUtil.L4NLogger.AppendLog(" DB Error ", Log4NetLogger.LogType.Error, e);
                return -1;
            }
        }

        /// <summary>
        /// Returns the first cell of the result as text, or an empty string when there are no rows
        /// or columns or when the query fails. The caller's command is given this method's
        /// connection, so it stays bound to a disposed connection after return.
        /// </summary>
        public static string DBSelect(SqlCommand sqlcmd)
        {
            string ReturnValue = string.Empty;

            try
            {
                DataTable dt = new DataTable();
                using (SqlConnection cn = CreateSqlConnection())
                {
                    // Opening explicitly means Fill leaves the connection open; the using block
                    // closes it.
                    cn.Open();
                    sqlcmd.Connection = cn;
                    using (SqlDataAdapter cmd = new SqlDataAdapter(sqlcmd))
                    {
                        cmd.Fill(dt);
                    }

                    if (dt != null && dt.Rows.Count > 0 && dt.Columns.Count > 0)
                    {
                        ReturnValue = dt.Rows[0][0].ToString();
                    }
                }

                return ReturnValue;
            }
            catch (Exception e)
            {
                clsUtil.writeerrlog(e.Message + e.StackTrace);
                clsUtil.writeerrlog(sqlcmd.CommandText);
                clsUtil.L4NLogger.AppendLog(" DB Error ", Log4NetLogger.LogType.Error, e);

                MessageBox.Show(e.Message);
                return ReturnValue;
            }
        }

        /// <summary>
        /// Parameterised form of the DataTable query. It clears the table the same way, in the same
        /// order, before filling it, and returns 0 or -1. The caller's command keeps the connection
        /// assigned here after the call.
        /// </summary>
        public static int DBSelect(SqlCommand sqlcmd, DataTable outdt)
        {
            try
            {
                outdt.Clear();
                outdt.PrimaryKey = null;
                outdt.Columns.Clear();
            }
            catch (NullReferenceException e)
            {
                clsUtil.L4NLogger.AppendLog(" Null Ref Error ", Log4NetLogger.LogType.Error, e);

                MessageBox.Show(e.Message);
                return -1;
            }
            try
            {
                using (SqlConnection cn = CreateSqlConnection())
                {
                    cn.Open();
                    sqlcmd.Connection = cn;
                    using (SqlDataAdapter cmd = new SqlDataAdapter(sqlcmd))
                    {
                        cmd.Fill(outdt);
                    }
                }

                return 0;
            }
            catch (Exception e)
            {
                clsUtil.writeerrlog(e.Message + e.StackTrace);
                clsUtil.writeerrlog(sqlcmd.CommandText);
                clsUtil.L4NLogger.AppendLog(" DB Error ", Log4NetLogger.LogType.Error, e);

                MessageBox.Show(e.Message);
                return -1;
            }
        }

        /// <summary>
        /// Parameterised form of the DataSet query: it resets outds, fills it with one table per
        /// result set, and returns 0 or -1.
        /// </summary>
        public static int DBSelect(SqlCommand sqlcmd, DataSet outds)
        {
            try
            {
                outds.Reset();
            }
            catch (NullReferenceException e)
            {
                clsUtil.L4NLogger.AppendLog(" Null Ref Error ", Log4NetLogger.LogType.Error, e);

                MessageBox.Show(e.Message);
                return -1;
            }
            try
            {
                using (SqlConnection cn = CreateSqlConnection())
                {
                    cn.Open();
                    sqlcmd.Connection = cn;
                    using (SqlDataAdapter cmd = new SqlDataAdapter(sqlcmd))
                    {
                        cmd.Fill(outds);
                    }
                }

                return 0;
            }
            catch (Exception e)
            {
                clsUtil.writeerrlog(e.Message + e.StackTrace);
                clsUtil.writeerrlog(sqlcmd.CommandText);
                clsUtil.L4NLogger.AppendLog(" DB Error ", Log4NetLogger.LogType.Error, e);
                MessageBox.Show(e.Message);
                return -1;
            }
        }

        /// <summary>
        /// Runs one caller-built command inside its own transaction and returns 0 after commit. A
        /// SqlException skips Commit, so disposing the transaction rolls back, and the method
        /// returns -1. Connection and Transaction are set on the caller's command, so it must not
        /// be attached to another transaction at the same time.
        /// </summary>
        public static int DBExec(SqlCommand sqlcmd)
        {
            Cursor.Show();
            Cursor.Current = Cursors.WaitCursor;
            string execQuery = "";

            try
            {
                using (SqlConnection _con = CreateSqlConnection())
                {
                    _con.Open();
                    using (SqlTransaction _tran = _con.BeginTransaction())
                    {
                        sqlcmd.Connection = _con;
                        sqlcmd.Transaction = _tran;
                        execQuery = sqlcmd.CommandText;

                        sqlcmd.ExecuteNonQuery();

                        clsUtil.writeinfolog("[DB]\t" + sqlcmd.CommandText);

                        _tran.Commit();
                        return 0;
                    }
                }
            }
            catch (SqlException e)
            {
                clsUtil.writeerrlog("[DB]\t" + e.Message);
                clsUtil.writeerrlog("[DB]\t" + execQuery);
                clsUtil.L4NLogger.AppendLog(" DB Error ", Log4NetLogger.LogType.Error, e);
                MessageBox.Show(e.Message);
                return -1;
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }


        /// <summary>
        /// Runs every command with non-empty text on one connection inside a single transaction,
        /// committing only after all succeed. Example: if the second of three commands fails, the
        /// first is rolled back as well and -1 is returned. A null element in the list throws
        /// NullReferenceException, which is not caught here.
        /// </summary>
        public static int DBExec(List<SqlCommand> cmdlist)
        {
            Cursor.Show();
            Cursor.Current = Cursors.WaitCursor;
            // Holds the text of the command about to run, so the error log can name the failing
            // one.
            string tmpsql = "";
            try
            {
                using (SqlConnection _con = CreateSqlConnection())
                {
                    _con.Open();
                    using (SqlTransaction _tran = _con.BeginTransaction())
                    {
                        foreach (SqlCommand sqlcmd in cmdlist)
                        {
                            if (sqlcmd.CommandText.Length > 0)
                            {

                                sqlcmd.Connection = _con;
                                sqlcmd.Transaction = _tran;
                                tmpsql = sqlcmd.CommandText;

                                clsUtil.writeinfolog("[DB]\t" + tmpsql);

                                sqlcmd.ExecuteNonQuery();
                            }
                        }
                        _tran.Commit();
                        return 0;
                    }
                }
            }
            catch (SqlException e)
            {
                clsUtil.writeerrlog("[DB]\t" + e.Message);
                clsUtil.writeerrlog("[DB]\t" + tmpsql);
                clsUtil.L4NLogger.AppendLog(" DB Error ", Log4NetLogger.LogType.Error, e);
                MessageBox.Show(e.Message);
                return -1;
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }
    }

    /// <summary>
    /// Static helpers for a POSGrid: a search dialog, row-state flags kept in a grid cell,
    /// value-to-text conversion and row numbering.
    /// </summary>
    public class CFlex
    {
        /// <summary>
        /// Row edit states stored directly as cell values. NOUSE gets the implicit value 4.
        /// </summary>
        public enum E_FLAG
        {
            LOADED = 0,
            INSERT = 1,
            UPDATE = 2,
            DELETE = 3,
            NOUSE,
        }


        public static object g_objBefore;

        /// <summary>
        /// Moves the grid's current cell to the cell under the mouse and switches to whole-row
        /// selection while the modal dialog runs. The saved selection mode is put back only after
        /// the dialog closes, so an exception from the dialog would leave row selection in place.
        /// </summary>
        public static void Gs_FindGrid_Show(POSGrid objGrid)
        {

            SelectionModeEnum g_iMode;
            g_iMode = objGrid.SelectionMode;

            objGrid.Row = objGrid.MouseRow;
            objGrid.Col = objGrid.MouseCol;
            objGrid.SelectionMode = C1.Win.C1FlexGrid.SelectionModeEnum.Row;


            using (F_HELP_GRID oHelps = new F_HELP_GRID(objGrid))
            {
                oHelps.ShowDialog();
            }

            objGrid.SelectionMode = g_iMode;

        }

        /// <summary>
        /// Combines the requested flag with the cell's current state and writes the result back.
        /// Examples: requesting UPDATE on a LOADED row gives UPDATE, but on an INSERT row it stays
        /// INSERT. Requesting DELETE on an INSERT row gives NOUSE, while on a LOADED or UPDATE row
        /// it gives DELETE. Requesting INSERT on an empty or non-flag cell gives INSERT. LOADED and
        /// NOUSE requests overwrite the cell without looking at it.
        /// </summary>
        public static void Gs_Flex_Set(POSGrid objGrid, int Row, int Col, E_FLAG Flag)
        {
            object objCol;
            objCol = objGrid[Row, Col];
            E_FLAG eFlag;
            switch (Flag)
            {
                case E_FLAG.LOADED:
                    objCol = E_FLAG.LOADED;
                    break;
                case E_FLAG.INSERT:
                    // A cell that is empty or holds anything other than an E_FLAG reads as NOUSE
                    // here.
                    eFlag = Gf_Get_FlexEnum(objCol);
                    switch (eFlag)
                    {
                        case E_FLAG.LOADED:
                            objCol = E_FLAG.LOADED;
                            break;
                        case E_FLAG.INSERT:
                            objCol = E_FLAG.INSERT;
                            break;
                        case E_FLAG.UPDATE:
                            objCol = E_FLAG.UPDATE;
                            break;
                        case E_FLAG.DELETE:
                            objCol = E_FLAG.UPDATE;
                            break;
                        case E_FLAG.NOUSE:
                            objCol = E_FLAG.INSERT;
                            break;
                        // Reached only for an E_FLAG value outside the named members, which is
                        // then stored as INSERT; the UPDATE and DELETE branches do the same.
                        default:
                            objCol = E_FLAG.INSERT;
                            break;
                    }
                    break;
                case E_FLAG.UPDATE:
                    eFlag = Gf_Get_FlexEnum(objCol);
                    switch (eFlag)
                    {
                        case E_FLAG.LOADED:
                            objCol = E_FLAG.UPDATE;
                            break;
                        case E_FLAG.INSERT:
                            objCol = E_FLAG.INSERT;
                            break;
                        case E_FLAG.UPDATE:
                            objCol = E_FLAG.UPDATE;
                            break;
                        case E_FLAG.DELETE:
                            objCol = E_FLAG.UPDATE;
                            break;
                        case E_FLAG.NOUSE:
                            objCol = E_FLAG.UPDATE;
                            break;
                        default:
                            objCol = E_FLAG.INSERT;
                            break;
                    }
                    break;
                case E_FLAG.DELETE:
                    eFlag = Gf_Get_FlexEnum(objCol);
                    switch (eFlag)
                    {
                        case E_FLAG.LOADED:
                            objCol = E_FLAG.DELETE;
                            break;
                        case E_FLAG.INSERT:
                            objCol = E_FLAG.NOUSE;
                            break;
                        case E_FLAG.UPDATE:
                            objCol = E_FLAG.DELETE;
                            break;
                        case E_FLAG.DELETE:
                            objCol = E_FLAG.DELETE;
                            break;
                        case E_FLAG.NOUSE:
                            objCol = E_FLAG.NOUSE;
                            break;
                        default:
                            objCol = E_FLAG.INSERT;
                            break;
                    }
                    break;
                case E_FLAG.NOUSE:
                    objCol = E_FLAG.NOUSE;
                    break;
                // A requested flag outside the named members leaves the old cell value, but it is
                // still written back below.
                default:
                    break;
            }
            objGrid[Row, Col] = objCol;
        }


        /// <summary>
        /// A null objCol returns NOUSE. Any value that is not an
        /// E_FLAG, including an int such as 2, returns NOUSE.
        /// </summary>
        public static E_FLAG Gf_Get_FlexEnum(object objCol)
        {
            // The check compares the exact runtime type, so boxed ints and strings never count as
            // flags.
            if (objCol == null || objCol.GetType() != typeof(E_FLAG))
            {
                return E_FLAG.NOUSE;
            }
            else
            {
                return (E_FLAG)objCol;
            }
        }

        /// <summary>
        /// Null becomes an empty string; anything else gives its ToString() text.
        /// </summary>
        public static string Gf_Get_Text(object objCol)
        {
            if (objCol == null)
            {
                return "";
            }
            else
            {
                return objCol.ToString();
            }
        }

        /// <summary>
        /// Turns a cell value into text for numeric use. Null, an empty string and false give "0",
        /// and true gives "1"; anything else gives its ToString() text unchanged. Example: a string
        /// of spaces is returned as is, unlike CEditBox.Gf_Get_Value.
        /// </summary>
        public static string Gf_Get_Value(object objCol)
        {
            if (objCol == null)
            {
                return "0";
            }
            else
            {

                if (objCol.GetType() == typeof(bool))
                {
                    if ((bool)objCol == true)
                    {
                        return "1";
                    }
                    else
                    {
                        return "0";
                    }
                }
                else
                {
                    if (objCol.ToString() == "")
                    {
                        return "0";
                    }
                    else
                    {
                        return objCol.ToString();
                    }
                }
            }
        }

        /// <summary>
        /// Writes 1, 2, 3 and so on into column Col of the data rows, starting after the fixed
        /// rows. When Hidden is false, invisible rows are skipped and keep their old value.
        /// Example: with one fixed row and four data rows where the second is hidden, the visible
        /// rows get "1", "2" and "3".
        /// </summary>
        public static void Gs_Write_No(POSGrid objGrid, int Col, bool Hidden)
        {
            int li_cnt = 0;
            for (int i = objGrid.Rows.Fixed; i < objGrid.Rows.Count; i++)
            {
                if (objGrid.Rows[i].Visible == true || Hidden == true)
                {
                    ++li_cnt;
                    objGrid.SetData(i, Col, li_cnt.ToString());
                }
            }

        }
    }



    /// <summary>
    /// Text and value conversion for edit-box values, matching the grid helpers in CFlex apart from
    /// whitespace handling.
    /// </summary>
    public class CEditBox
    {
        public static string Gf_Get_Text(object objCol)
        {
            if (objCol == null)
            {
                return "";
            }
            else
            {
                return objCol.ToString();
            }
        }


        /// <summary>
        /// Same results as the CFlex version, except that text is trimmed before the empty check. A
        /// value of only spaces therefore gives "0" here, while the CFlex version returns it
        /// unchanged.
        /// </summary>
        public static string Gf_Get_Value(object objCol)
        {
            if (objCol == null)
            {
                return "0";
            }
            else
            {
                if (objCol.ToString().Trim() == "")
                {
                    return "0";
                }
                else
                {
                    if (objCol.GetType() == typeof(bool))
                    {
                        if ((bool)objCol == true)
                        {
                            return "1";
                        }
                        else
                        {
                            return "0";
                        }
                    }
                    else
                    {
                        return objCol.ToString();
                    }
                }
            }
        }
    }
}
