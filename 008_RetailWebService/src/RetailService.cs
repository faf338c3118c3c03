/*
 * Exposes SOAP methods that run database commands against a subscriber's own SQL Server database.
 * Each command method follows the same steps: decompress the token to a string, pass it to
 * CheckConnection to decrypt it and find the matching subscriber in Global.SubscripersInfo,
 * decompress the CommandParameter or List<CommandParameter>, run the matching Mssql call, then
 * recompress the parameter object into the ref argument so changes made during the call reach the
 * client. Methods that return rows also send the DataSet back compressed. Any exception is written
 * with Global.WriteError and rethrown.
 */
using Retail.DataAccess;
using Retail.Util;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;

namespace Retail.WebService
{
    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    [System.ComponentModel.ToolboxItem(false)]
    public class RetailService : System.Web.Services.WebService
    {
        #region ExecuteScalar
        /// <summary>
        /// BufferResponse false sends the response as it is serialized instead of buffering it
        /// whole; XmlInclude lets XmlSerializer write a DBNull result. This method runs strQry as
        /// given on the subscriber's database and returns the scalar result directly, with nothing
        /// sent back through a ref argument.
        /// </summary>
        [WebMethod(BufferResponse = false)]
        [XmlInclude(typeof(System.DBNull))]
        public object ExecuteScalar(byte[] token, string strQry)
        {
            try
            {
                // The cast throws InvalidCastException if the token decompresses to something
                // other than a string; that is logged and rethrown like any other failure.
                var decToken = (string)ObjectUtil.Instance.DeCompressObject(token);
                var mssql = CheckConnection(decToken);
                var result = mssql.ExecuteScalar(strQry);
                return result;
            }
            catch (Exception ex)
            {
                // throw; rethrows the same exception with its original stack trace after it has
                // been logged.
                Global.WriteError(ex);
                throw;
            }
        }

        /// <summary>
        /// Same as ExecuteScalar, but the command comes as a compressed CommandParameter, which is
        /// returned through param after the call.
        /// </summary>
        [WebMethod(BufferResponse = false)]
        [XmlInclude(typeof(System.DBNull))]
        public object ExecuteScalarA(byte[] token, ref byte[] param)
        {
            try
            {
                var decToken = (string)ObjectUtil.Instance.DeCompressObject(token);
                var mssql = CheckConnection(decToken);
                var decparam = (CommandParameter)ObjectUtil.Instance.DeCompressObject(param);
                var result = mssql.ExecuteScalar(ref decparam);
                // A ref byte[] in a SOAP method is sent back in the response, so the recompressed
                // parameter object is how the client sees changes made by Mssql.
                param = ObjectUtil.Instance.CompressObject(decparam);
                return result;
            }
            catch (Exception ex)
            {
                Global.WriteError(ex);
                throw;
            }
        }
        #endregion


        #region Command Methods
        /// <summary>
        /// Calls Mssql.ExecProc with one CommandParameter; the only output is the updated param.
        /// </summary>
        [WebMethod(BufferResponse = false)]
        [XmlInclude(typeof(System.DBNull))]
        public void ExecProc(byte[] token, ref byte[] param)
        {
            try
            {
                var decToken = (string)ObjectUtil.Instance.DeCompressObject(token);
                var mssql = CheckConnection(decToken);
                var decparam = (CommandParameter)ObjectUtil.Instance.DeCompressObject(param);
                mssql.ExecProc(ref decparam);
                param = ObjectUtil.Instance.CompressObject(decparam);
            }
            catch (Exception ex)
            {
                Global.WriteError(ex);
                throw;
            }
        }

        /// <summary>
        /// Methods ending in A take a compressed List&lt;CommandParameter&gt; and hand the whole
        /// list to the matching Mssql overload in one call, returning the updated list in paramA.
        /// </summary>
        [WebMethod(BufferResponse = false)]
        [XmlInclude(typeof(System.DBNull))]
        public void ExecProcA(byte[] token, ref byte[] paramA)
        {
            try
            {
                var decToken = (string)ObjectUtil.Instance.DeCompressObject(token);
                var mssql = CheckConnection(decToken);
                var decparams = (List<CommandParameter>)ObjectUtil.Instance.DeCompressObject(paramA);
                mssql.ExecProc(ref decparams);
                paramA = ObjectUtil.Instance.CompressObject(decparams);
            }
            catch (Exception ex)
            {
                Global.WriteError(ex);
                throw;
            }
        }

        /// <summary>
        /// Returns the DataSet from Mssql.GetProc compressed, and the updated parameter through
        /// param; the client must decompress both. On failure the client gets a fault and param is
        /// not updated.
        /// </summary>
        [WebMethod(BufferResponse = false)]
        [XmlInclude(typeof(System.DBNull))]
        public byte[] GetProc(byte[] token, ref byte[] param)
        {
            try
            {
                var decToken = (string)ObjectUtil.Instance.DeCompressObject(token);
                var mssql = CheckConnection(decToken);
                var decparam = (CommandParameter)ObjectUtil.Instance.DeCompressObject(param);
                var ds = mssql.GetProc(ref decparam);
                param = ObjectUtil.Instance.CompressObject(decparam);
                return ObjectUtil.Instance.CompressObject(ds);
            }
            catch (Exception ex)
            {
                Global.WriteError(ex);
                throw;
            }
        }

        /// <summary>
        /// List form of GetProc: one compressed DataSet comes back for the whole list of
        /// parameters.
        /// </summary>
        [WebMethod(BufferResponse = false)]
        [XmlInclude(typeof(System.DBNull))]
        public byte[] GetProcA(byte[] token, ref byte[] paramA)
        {
            try
            {
                var decToken = (string)ObjectUtil.Instance.DeCompressObject(token);
                var mssql = CheckConnection(decToken);
                var decparams = (List<CommandParameter>)ObjectUtil.Instance.DeCompressObject(paramA);
                var ds = mssql.GetProc(ref decparams);
                paramA = ObjectUtil.Instance.CompressObject(decparams);
                return ObjectUtil.Instance.CompressObject(ds);
            }
            catch (Exception ex)
            {
                Global.WriteError(ex);
                throw;
            }
        }

        /// <summary>
        /// Returns no DataSet; anything Mssql.GetDataSetProc puts on the parameter object reaches
        /// the client only through the recompressed param.
        /// </summary>
        [WebMethod(BufferResponse = false)]
        [XmlInclude(typeof(System.DBNull))]
        public void GetDataSetProc(byte[] token, ref byte[] param)
        {
            try
            {
                var decToken = (string)ObjectUtil.Instance.DeCompressObject(token);
                var mssql = CheckConnection(decToken);
                var decparam = (CommandParameter)ObjectUtil.Instance.DeCompressObject(param);
                mssql.GetDataSetProc(ref decparam);
                param = ObjectUtil.Instance.CompressObject(decparam);
            }
            catch (Exception ex)
            {
                Global.WriteError(ex);
                throw;
            }
        }

        /// <summary>
        /// List form of GetDataSetProc; results come back only through paramA.
        /// </summary>
        [WebMethod(BufferResponse = false)]
        [XmlInclude(typeof(System.DBNull))]
        public void GetDataSetProcA(byte[] token, ref byte[] paramA)
        {
            try
            {
                var decToken = (string)ObjectUtil.Instance.DeCompressObject(token);
                var mssql = CheckConnection(decToken);
                var decparams = (List<CommandParameter>)ObjectUtil.Instance.DeCompressObject(paramA);
                mssql.GetDataSetProc(ref decparams);
                paramA = ObjectUtil.Instance.CompressObject(decparams);
            }
            catch (Exception ex)
            {
                Global.WriteError(ex);
                throw;
            }
        }
        #endregion

        #region SQL PARAM METHODS
        /// <summary>
        /// This region mirrors the Command Methods region one for one, calling Mssql.ExecSqlParam,
        /// GetSqlParam and GetDataSetSql instead of the Proc members.
        /// </summary>
        [WebMethod(BufferResponse = false)]
        [XmlInclude(typeof(System.DBNull))]
        public void ExecSqlParam(byte[] token, ref byte[] param)
        {
            try
            {
                var decToken = (string)ObjectUtil.Instance.DeCompressObject(token);
                var mssql = CheckConnection(decToken);
                var decparam = (CommandParameter)ObjectUtil.Instance.DeCompressObject(param);
                mssql.ExecSqlParam(ref decparam);
                param = ObjectUtil.Instance.CompressObject(decparam);
            }
            catch (Exception ex)
            {
                Global.WriteError(ex);
                throw;
            }
        }

        /// <summary>
        /// List form of ExecSqlParam; the updated list returns through paramA.
        /// </summary>
        [WebMethod(BufferResponse = false)]
        [XmlInclude(typeof(System.DBNull))]
        public void ExecSqlParamA(byte[] token, ref byte[] paramA)
        {
            try
            {
                var decToken = (string)ObjectUtil.Instance.DeCompressObject(token);
                var mssql = CheckConnection(decToken);
                var decparams = (List<CommandParameter>)ObjectUtil.Instance.DeCompressObject(paramA);
                mssql.ExecSqlParam(ref decparams);
                paramA = ObjectUtil.Instance.CompressObject(decparams);
            }
            catch (Exception ex)
            {
                Global.WriteError(ex);
                throw;
            }
        }

        /// <summary>
        /// The compressed DataSet from Mssql.GetSqlParam is the return value; the updated parameter
        /// goes back through param.
        /// </summary>
        [WebMethod(BufferResponse = false)]
        [XmlInclude(typeof(System.DBNull))]
        public byte[] GetSqlParam(byte[] token, ref byte[] param)
        {
            try
            {
                var decToken = (string)ObjectUtil.Instance.DeCompressObject(token);
                var mssql = CheckConnection(decToken);
                var decparam = (CommandParameter)ObjectUtil.Instance.DeCompressObject(param);
                var ds = mssql.GetSqlParam(ref decparam);
                param = ObjectUtil.Instance.CompressObject(decparam);
                return ObjectUtil.Instance.CompressObject(ds);
            }
            catch (Exception ex)
            {
                Global.WriteError(ex);
                throw;
            }
        }

        /// <summary>
        /// List form of GetSqlParam: one compressed DataSet for the whole list, with the updated
        /// list in paramA.
        /// </summary>
        [WebMethod(BufferResponse = false)]
        [XmlInclude(typeof(System.DBNull))]
        public byte[] GetSqlParamA(byte[] token, ref byte[] paramA)
        {
            try
            {

                var decToken = (string)ObjectUtil.Instance.DeCompressObject(token);
                var mssql = CheckConnection(decToken);
                var decparams = (List<CommandParameter>)ObjectUtil.Instance.DeCompressObject(paramA);
                System.Data.DataSet ds = mssql.GetSqlParam(ref decparams);
                paramA = ObjectUtil.Instance.CompressObject(decparams);
                return ObjectUtil.Instance.CompressObject(ds);
            }
            catch (Exception ex)
            {
                Global.WriteError(ex);
                throw;
            }
        }

        /// <summary>
        /// Results reach the client only through the recompressed param.
        /// </summary>
        [WebMethod(BufferResponse = false)]
        [XmlInclude(typeof(System.DBNull))]
        public void GetDataSetSql(byte[] token, ref byte[] param)
        {
            try
            {
                var decToken = (string)ObjectUtil.Instance.DeCompressObject(token);
                var mssql = CheckConnection(decToken);
                var decparam = (CommandParameter)ObjectUtil.Instance.DeCompressObject(param);
                mssql.GetDataSetSql(ref decparam);
                param = ObjectUtil.Instance.CompressObject(decparam);
            }
            catch (Exception ex)
            {
                Global.WriteError(ex);
                throw;
            }
        }

        /// <summary>
        /// List form of GetDataSetSql; results come back only through paramA.
        /// </summary>
        [WebMethod(BufferResponse = false)]
        [XmlInclude(typeof(System.DBNull))]
        public void GetDataSetSqlA(byte[] token, ref byte[] paramA)
        {
            try
            {
                var decToken = (string)ObjectUtil.Instance.DeCompressObject(token);
                var mssql = CheckConnection(decToken);
                var decparams = (List<CommandParameter>)ObjectUtil.Instance.DeCompressObject(paramA);
                mssql.GetDataSetSql(ref decparams);
                paramA = ObjectUtil.Instance.CompressObject(decparams);
            }
            catch (Exception ex)
            {
                Global.WriteError(ex);
                throw;
            }
        }
        #endregion

        /// <summary>
        /// Same flow as ExecSqlParam but calls Mssql.ExecCommand; the ref argument is named command
        /// yet holds a compressed CommandParameter.
        /// </summary>
        [WebMethod(BufferResponse = false)]
        [XmlInclude(typeof(System.DBNull))]
        public void ExecCommand(byte[] token, ref byte[] command)
        {
            try
            {
                var decToken = (string)ObjectUtil.Instance.DeCompressObject(token);
                var mssql = CheckConnection(decToken);
                var decparam = (CommandParameter)ObjectUtil.Instance.DeCompressObject(command);
                mssql.ExecCommand(ref decparam);
                command = ObjectUtil.Instance.CompressObject(decparam);
            }
            catch (Exception ex)
            {
                Global.WriteError(ex);
                throw;
            }
        }

        /// <summary>
        /// CacheDuration caches the response for 3600 seconds, so calls within that hour get the
        /// first computed value. Returns the server's local offset from UTC in hours, e.g. about
        /// 2.0 on a server at UTC+2; Now and UtcNow are read separately, so the result can differ
        /// from a whole number by a tiny fraction.
        /// </summary>
        [WebMethod(CacheDuration = 3600)]
        public double GetUTCDiff()
        {
            var timeDiff = (DateTime.Now - DateTime.UtcNow).TotalHours;
            return timeDiff;
        }

        /// <summary>
        /// Does nothing; a successful call shows the client that the service answers.
        /// </summary>
        [WebMethod]
        public void CheckWebService()
        {
        }

        /// <summary>
        /// Throws when databaseinfo is null, its Server is empty, or NetUtil cannot reach TCP port
        /// 1433, the default SQL Server port, on the trimmed Server; both failures carry the same
        /// message. Returns normally when the check passes.
        /// </summary>
        private void CheckConnection(DatabaseInfo databaseinfo)
        {
            try
            {
                if (databaseinfo == null || string.IsNullOrEmpty(databaseinfo.Server))
                {
                    throw new Exception("Connection Fail! Server Address is Incorrect!");
                }

                bool isServerReachable = NetUtil.Instance.CheckRemotePort(databaseinfo.Server.Trim(), 1433);

                if (!isServerReachable)
                {
                    throw new Exception("Connection Fail! Server Address is Incorrect!");
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Turns a decompressed token into the cached subscriber whose ProductKey matches it, or
        /// throws. A blank token raises InvalidTokenException; one that fails to decrypt raises a
        /// SoapException with the server fault code wrapping InvalidTokenException; no match raises
        /// a SoapException wrapping NotSubscribedException. The returned object is the instance
        /// held in Global.SubscripersInfo, not a copy.
        /// </summary>
        private Mssql CheckConnection(string token)
        {
            try
            {
                if (string.IsNullOrWhiteSpace(token))
                {
                    throw new Retail.Util.InvalidTokenException();
                }

                string decToken = string.Empty;

                try
                {
                    // Any exception from Decrypt is replaced by the SoapException below, so the
                    // client sees a fixed message rather than the decryption error.
                    decToken = RegistrationHelpers.EncryptDecrypt.Decrypt(token);
                }
                catch (Exception)
                {
                    throw new SoapException("Invalid Token Exception", SoapException.ServerFaultCode, "Connection Fail! Invalid Token!", new Retail.Util.InvalidTokenException());
                }

                // Both the stored ProductKey and the decrypted token pass through
                // GetKeyWithSlashes before comparison; if several entries match, the first in list
                // order wins. Expired subscriptions are not in the list, so their tokens fail here
                // as well.
                var subscriper = Global.SubscripersInfo
                                                        .Where(m => RegistrationHelpers.KeysGenerator.GetKeyWithSlashes(m.ProductKey) ==
                                                                    RegistrationHelpers.KeysGenerator.GetKeyWithSlashes(decToken))
                                                        .FirstOrDefault();

                if (subscriper == null)
                {
                    throw new SoapException("You are not subscribed in Web Service Or your subscription is expired", SoapException.ServerFaultCode, "You are not subscribed in Web Service Or your subscription is expired", new Retail.Util.NotSubscribedException());
                }

                // Sets a new Log4NetLogger on the shared subscriber object each call, replacing
                // the one from any earlier request until the next hourly reload creates fresh
                // objects.
                subscriper.Logger = new Util.Log4NetLogger();

                return subscriper;
            }
            catch
            {
                throw;
            }
        }
    }
}
