/*
 * Keeps an in-memory list of active subscribers, each with its own database connection details,
 * and logs errors to a text file. Application_Start builds a Mssql for the clients database from
 * the ClientsConnectionString setting, loads the list at once and starts an hourly timer that
 * rebuilds it from unexpired MembersWebService rows. RetailService looks up the caller's
 * subscriber in SubscripersInfo and calls WriteError before rethrowing any failure.
 */
using Retail.DataAccess;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data.SqlClient;
using System.Web;

namespace Retail.WebService
{
    public class Global : System.Web.HttpApplication
    {
        static readonly object _lockSubscripersInfo = new object();
        static readonly List<SubscriperInfo> subscripersInfo = new List<SubscriperInfo>();

        /// <summary>
        /// The getter holds the lock only while returning the reference, so callers that search or
        /// enumerate the list do so after the lock is released.
        /// </summary>
        public static List<SubscriperInfo> SubscripersInfo
        {
            get
            {
                lock (_lockSubscripersInfo)
                {
                    return subscripersInfo;
                }
            }
        }

        /// <summary>
        /// Interval is 3,600,000 ms, one hour; the timer is static, so the whole application shares
        /// one.
        /// </summary>
        static System.Timers.Timer timer = new System.Timers.Timer(TimeSpan.FromHours(1).TotalMilliseconds);
        static Mssql mssql;
        protected void Application_Start(object sender, EventArgs e)
        {
            var connectionstring = ConfigurationManager.ConnectionStrings["ClientsConnectionString"]?.ToString();
            var connectionStringBuilder = new SqlConnectionStringBuilder();
            connectionStringBuilder.ConnectionString = connectionstring;
            // User and password are kept in the form EncryptUtil.EncryptString produces, the same
            // form each subscriber's credentials are put in below.
            mssql = new Mssql
            {
                DatabaseInfo = new DatabaseInfo
                {
                    Server = connectionStringBuilder.DataSource,
                    Database = connectionStringBuilder.InitialCatalog,
                    User = Retail.Util.EncryptUtil.Instance.EncryptString(connectionStringBuilder.UserID),
                    Password = Retail.Util.EncryptUtil.Instance.EncryptString(connectionStringBuilder.Password),
                    ConnectMode = DatabaseInfo.Mode.Sql
                }
            };
            timer.AutoReset = true;
            timer.Enabled = true;
            timer.Elapsed += Timer_Elapsed;
            // Loads the list right away, because the first Elapsed event comes an hour after start
            // and the list is empty until then.
            Timer_Elapsed(null, null);
        }

        void Timer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            // SubscripersInfo is read inside this lock; Monitor locks are re-entrant, so the
            // getter locking the same object does not block this thread.
            lock (_lockSubscripersInfo)
            {
                try
                {
                    // The list is emptied before the query, and the catch below discards any
                    // error, so a failed reload leaves it empty or partly filled until the next
                    // hourly run.
                    SubscripersInfo.Clear();
                    // Only rows whose ExpiryDate is at or after the database server's current time
                    // are loaded, so an expired subscription drops out at the next reload.
                    CommandParameter commandParameter = new CommandParameter
                    {
                        CommandText = "SELECT * FROM MembersWebService WHERE ExpiryDate >= GETDATE()"
                    };
                    var ds = mssql.GetSqlParam(ref commandParameter);
                    if (ds?.Tables?[0]?.Rows?.Count > 0)
                    {
                        foreach (System.Data.DataRow row in ds?.Tables[0]?.Rows)
                        {
                            // Each connection column is decrypted with EncryptDecrypt; user and
                            // password are then re-encrypted with EncryptUtil to match the clients
                            // database entry above.
                            SubscriperInfo subscriperInfo = new SubscriperInfo
                            {
                                ProductKey = row["ProductKey"]?.ToString(),
                                DatabaseInfo = new DatabaseInfo
                                {
                                    Server = RegistrationHelpers.EncryptDecrypt.Decrypt(row["DbServer"]?.ToString()),
                                    Database = RegistrationHelpers.EncryptDecrypt.Decrypt(row["DbName"]?.ToString()),
                                    User = Retail.Util.EncryptUtil.Instance.EncryptString(RegistrationHelpers.EncryptDecrypt.Decrypt(row["DbUsername"]?.ToString())),
                                    Password = Retail.Util.EncryptUtil.Instance.EncryptString(RegistrationHelpers.EncryptDecrypt.Decrypt(row["DbPassword"]?.ToString())),
                                    ConnectMode = DatabaseInfo.Mode.Sql
                                }
                            };

                            // Splits host\instance, e.g. "db01\SQLEXPRESS" gives Server "db01" and
                            // ServerInstance "SQLEXPRESS"; only the first two segments are kept.
                            if (subscriperInfo.DatabaseInfo.Server.Contains("\\"))
                            {
                                subscriperInfo.DatabaseInfo.ServerInstance = subscriperInfo.DatabaseInfo.Server.Split('\\')[1];
                                subscriperInfo.DatabaseInfo.Server = subscriperInfo.DatabaseInfo.Server.Split('\\')[0];
                            }

                            SubscripersInfo.Add(subscriperInfo);
                        }
                    }
                }
                catch
                {
                }
            }
        }

        protected void Session_Start(object sender, EventArgs e)
        {

        }

        protected void Application_BeginRequest(object sender, EventArgs e)
        {

        }

        protected void Application_AuthenticateRequest(object sender, EventArgs e)
        {

        }

        protected void Application_Error(object sender, EventArgs e)
        {
            WriteError();
        }

        protected void Session_End(object sender, EventArgs e)
        {

        }

        protected void Application_End(object sender, EventArgs e)
        {
            timer.Close();
        }

        /// <summary>
        /// Appends the request URL, message, local time and stack trace to ErrorsLog.txt in the
        /// site root, using ex when given or else the server's last error reduced to its innermost
        /// exception. It relies on HttpContext.Current, so outside a request nothing is written;
        /// every failure here is swallowed, so logging never throws.
        /// </summary>
        public static void WriteError(System.Exception ex = null)
        {
            try
            {

                var path = HttpContext.Current.Server.MapPath("~/ErrorsLog.txt");
                if (!System.IO.File.Exists(path))
                {
                    // Creates the file and disposes the returned writer at once, so the handle is
                    // closed before AppendAllText opens it.
                    System.IO.File.CreateText(path).Dispose();
                }

                System.Exception exception = null;
                if (ex != null)
                {
                    exception = ex;
                }
                else
                {
                    exception = HttpContext.Current.Server.GetLastError()?.GetBaseException();
                }

                System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder();

                stringBuilder.AppendLine("Error Caught in Retail Service");
                stringBuilder.AppendLine("Error in: " + HttpContext.Current.Request.Url.ToString());
                stringBuilder.AppendLine("Error Message: " + exception?.Message?.ToString());
                stringBuilder.AppendLine("Error Occured at: " + DateTime.Now.ToString());
                stringBuilder.AppendLine("Trace: " + exception?.StackTrace);
                stringBuilder.AppendLine("---------------------------------------------------");

                System.IO.File.AppendAllText(path, stringBuilder.ToString());

                // Clears the pending server error, which stops ASP.NET's default error handling
                // for it; RetailService methods still rethrow their own exception.
                HttpContext.Current.Server.ClearError();
            }
            catch
            {
            }
        }
    }
}
