/*
 * Moves data between a back-office database (BOConnection) and the local POS database
 * (POSConnection) through stored procedures, and records how far each direction has synchronised.
 * A master sync pulls DataSets from the back office. The last table of each DataSet describes the
 * others. Each described table is turned into XML in size-limited chunks, extra procedure calls
 * for binary columns and child-row deletes are added around those chunks, and the whole list runs
 * on the POS database. An upload runs the other way, then sets UPLOAD_FLAG = 1 on the pushed rows
 * locally in parameterised batches. Master, last-upload and non-pending upload passes end in
 * ApplySyncUpdate, which stores the new date in both databases and in VarDemon, where SyncMaster
 * and SyncUpload become the @StartDate of the next pass.
 */
using Retail.DataAccess;
using Retail.Object;
using Retail.Util;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using System.Text;

namespace Retail.Daemon
{
    public class DemonProcess
    {
        /// <summary>
        /// Holds the newdata value last passed to ApplyMaster(string), starting at "0"; ApplyUpload
        /// reads it through isNewdata to decide whether PB_POSAC gets TriggerStop = 0.
        /// </summary>
        private object m_isNewdata = "0";

        /// <summary>
        /// The getter converts the stored object to a string with ConvertUtil, so callers compare
        /// it as text such as "0".
        /// </summary>
        private string isNewdata
        {
            get { return Retail.Util.ConvertUtil.Instance.ToString(m_isNewdata); }
            set
            {
                lock (m_isNewdata)
                    m_isNewdata = value;
            }
        }

        #region : Apply ()
        //포스 데이터 표시 전용 DB 삭제
        public void ApplyDeletePOS()
        {
            try
            {
                // Runs on the local POS connection only, with no parameters, and changes no sync
                // date.
                CommandParameter cp = new CommandParameter("sp_PB_Demon_DeletePOS");
                VarDemon.Instance.POSConnection.ExecProc(ref cp);
            }
            catch
            {
                throw;
            }
        }
        //마스터 업데이트
        public void ApplyMaster()
        {
            try
            {
                // Passing "0" always takes the single-procedure branch and also leaves isNewdata
                // at "0", which later makes ApplyUpload clear TriggerStop for PB_POSAC.
                ApplyMaster("0");
            }
            catch
            {
                throw;
            }
        }

        public void ApplyMaster(string newdata)
        {
            try
            {
                // When DemonUse() is false nothing is fetched and isNewdata keeps its previous
                // value.
                if (!VarDemon.DemonUse()) return;

                // The flag is stored before any fetch, so it has already changed even if the fetch
                // below throws.
                isNewdata = newdata;
                using (frmFirstSetting frm = new frmFirstSetting())
                {
                    // "0" fetches the whole master in one DataSet from sp_PB_Demon_Master; any
                    // other value takes the twelve-step branch.
                    if (newdata == "0")
                    {
                        //신규점
                        CommandParameter cp = new CommandParameter("sp_PB_Demon_Master");
                        cp.AddParameter("@Store_CODE", VarDemon.Instance.StoreCode);
                        cp.AddParameter("@POS_CODE", VarDemon.Instance.POSCode);
                        // The start date is the last master sync time, so the procedure is asked
                        // for changes from that point on.
                        cp.AddParameter("@StartDate", DateUtil.Instance.GetFormatString(VarDemon.Instance.SyncMaster, DateUtil.DateTimeFormat.LogFile));
                        cp.AddParameter("@NewData", newdata);
                        DataSet ds = VarDemon.Instance.BOConnection.GetProc(ref cp);
                        ApplyMaster(ds);
                    }
                    else
                    {
                        //기존점
                        CommandParameter cp = new CommandParameter("sp_PB_Demon_Master_Base1");
                        cp.AddParameter("@Store_CODE", VarDemon.Instance.StoreCode);
                        cp.AddParameter("@POS_CODE", VarDemon.Instance.POSCode);
                        cp.AddParameter("@StartDate", DateUtil.Instance.GetFormatString(VarDemon.Instance.SyncMaster, DateUtil.DateTimeFormat.LogFile));
                        cp.AddParameter("@NewData", newdata);
                        DataSet ds = VarDemon.Instance.BOConnection.GetProc(ref cp);
                        // If any step throws, the remaining steps are skipped and SyncMaster stays
                        // at the EndDate of the last step that completed.
                        ApplyMaster(ds);

                        cp = new CommandParameter("sp_PB_Demon_Master_Base2");
                        cp.AddParameter("@Store_CODE", VarDemon.Instance.StoreCode);
                        cp.AddParameter("@POS_CODE", VarDemon.Instance.POSCode);
                        cp.AddParameter("@StartDate", DateUtil.Instance.GetFormatString(VarDemon.Instance.SyncMaster, DateUtil.DateTimeFormat.LogFile));
                        cp.AddParameter("@NewData", newdata);
                        ds = VarDemon.Instance.BOConnection.GetProc(ref cp);
                        ApplyMaster(ds);

                        cp = new CommandParameter("sp_PB_Demon_Master_Base3");
                        cp.AddParameter("@Store_CODE", VarDemon.Instance.StoreCode);
                        cp.AddParameter("@POS_CODE", VarDemon.Instance.POSCode);
                        cp.AddParameter("@StartDate", DateUtil.Instance.GetFormatString(VarDemon.Instance.SyncMaster, DateUtil.DateTimeFormat.LogFile));
                        cp.AddParameter("@NewData", newdata);
                        ds = VarDemon.Instance.BOConnection.GetProc(ref cp);
                        ApplyMaster(ds);

                        cp = new CommandParameter("sp_PB_Demon_Master_Base4");
                        cp.AddParameter("@Store_CODE", VarDemon.Instance.StoreCode);
                        cp.AddParameter("@POS_CODE", VarDemon.Instance.POSCode);
                        cp.AddParameter("@StartDate", DateUtil.Instance.GetFormatString(VarDemon.Instance.SyncMaster, DateUtil.DateTimeFormat.LogFile));
                        cp.AddParameter("@NewData", newdata);
                        ds = VarDemon.Instance.BOConnection.GetProc(ref cp);
                        ApplyMaster(ds);

                        cp = new CommandParameter("sp_PB_Demon_Master_Base5");
                        cp.AddParameter("@Store_CODE", VarDemon.Instance.StoreCode);
                        cp.AddParameter("@POS_CODE", VarDemon.Instance.POSCode);
                        cp.AddParameter("@StartDate", DateUtil.Instance.GetFormatString(VarDemon.Instance.SyncMaster, DateUtil.DateTimeFormat.LogFile));
                        cp.AddParameter("@NewData", newdata);
                        ds = VarDemon.Instance.BOConnection.GetProc(ref cp);
                        ApplyMaster(ds);

                        cp = new CommandParameter("sp_PB_Demon_Master_Base6");
                        cp.AddParameter("@Store_CODE", VarDemon.Instance.StoreCode);
                        cp.AddParameter("@POS_CODE", VarDemon.Instance.POSCode);
                        cp.AddParameter("@StartDate", DateUtil.Instance.GetFormatString(VarDemon.Instance.SyncMaster, DateUtil.DateTimeFormat.LogFile));
                        cp.AddParameter("@NewData", newdata);
                        ds = VarDemon.Instance.BOConnection.GetProc(ref cp);
                        ApplyMaster(ds);

                        cp = new CommandParameter("sp_PB_Demon_Master_Base7");
                        cp.AddParameter("@Store_CODE", VarDemon.Instance.StoreCode);
                        cp.AddParameter("@POS_CODE", VarDemon.Instance.POSCode);
                        cp.AddParameter("@StartDate", DateUtil.Instance.GetFormatString(VarDemon.Instance.SyncMaster, DateUtil.DateTimeFormat.LogFile));
                        cp.AddParameter("@NewData", newdata);
                        ds = VarDemon.Instance.BOConnection.GetProc(ref cp);
                        ApplyMaster(ds);

                        cp = new CommandParameter("sp_PB_Demon_Master_Base8");
                        cp.AddParameter("@Store_CODE", VarDemon.Instance.StoreCode);
                        cp.AddParameter("@POS_CODE", VarDemon.Instance.POSCode);
                        cp.AddParameter("@StartDate", DateUtil.Instance.GetFormatString(VarDemon.Instance.SyncMaster, DateUtil.DateTimeFormat.LogFile));
                        cp.AddParameter("@NewData", newdata);
                        ds = VarDemon.Instance.BOConnection.GetProc(ref cp);
                        ApplyMaster(ds);

                        cp = new CommandParameter("sp_PB_Demon_Master_Base9");
                        cp.AddParameter("@Store_CODE", VarDemon.Instance.StoreCode);
                        cp.AddParameter("@POS_CODE", VarDemon.Instance.POSCode);
                        cp.AddParameter("@StartDate", DateUtil.Instance.GetFormatString(VarDemon.Instance.SyncMaster, DateUtil.DateTimeFormat.LogFile));
                        cp.AddParameter("@NewData", newdata);
                        ds = VarDemon.Instance.BOConnection.GetProc(ref cp);
                        ApplyMaster(ds);

                        cp = new CommandParameter("sp_PB_Demon_Master_Base10");
                        cp.AddParameter("@Store_CODE", VarDemon.Instance.StoreCode);
                        cp.AddParameter("@POS_CODE", VarDemon.Instance.POSCode);
                        cp.AddParameter("@StartDate", DateUtil.Instance.GetFormatString(VarDemon.Instance.SyncMaster, DateUtil.DateTimeFormat.LogFile));
                        cp.AddParameter("@NewData", newdata);
                        ds = VarDemon.Instance.BOConnection.GetProc(ref cp);
                        ApplyMaster(ds);

                        cp = new CommandParameter("sp_PB_Demon_Master_Base11");
                        cp.AddParameter("@Store_CODE", VarDemon.Instance.StoreCode);
                        cp.AddParameter("@POS_CODE", VarDemon.Instance.POSCode);
                        cp.AddParameter("@StartDate", DateUtil.Instance.GetFormatString(VarDemon.Instance.SyncMaster, DateUtil.DateTimeFormat.LogFile));
                        cp.AddParameter("@NewData", newdata);
                        ds = VarDemon.Instance.BOConnection.GetProc(ref cp);
                        ApplyMaster(ds);

                        cp = new CommandParameter("sp_PB_Demon_Master_Base12");
                        cp.AddParameter("@Store_CODE", VarDemon.Instance.StoreCode);
                        cp.AddParameter("@POS_CODE", VarDemon.Instance.POSCode);
                        cp.AddParameter("@StartDate", DateUtil.Instance.GetFormatString(VarDemon.Instance.SyncMaster, DateUtil.DateTimeFormat.LogFile));
                        // Unlike the eleven calls before it, Base12 is sent without @NewData.
                        ds = VarDemon.Instance.BOConnection.GetProc(ref cp);
                        ApplyMaster(ds);
                    }
                }
            }
            catch
            {
                throw;
            }
        }

        //마스터 업데이트
        public void ApplyMaster(DataSet dataSet)
        {
            try
            {
                // The last table of the DataSet is the descriptor: each row gives the index, name,
                // ExcuteType, TriggerStop and EndDate of one data table.
                List<ApplyTable> applytablelist = FillApplyTable(dataSet.Tables[dataSet.Tables.Count - 1]);

                // Reg_Date is only rewritten when SyncUpload holds a date later than the
                // 1901-12-31 floor, that is, once an upload date has been recorded.
                if (VarDemon.Instance.SyncUpload > new DateTime(1901, 12, 31))
                {
                    // Example: with SyncUpload at 10:00:00 every affected Reg_Date becomes
                    // 09:59:59, one second before the start date that ApplyUpload passes to
                    // sp_PB_Demon_Upload2.
                    var adjustTime = DateUtil.Instance.GetFormatString(VarDemon.Instance.SyncUpload.AddSeconds(-1), DateUtil.DateTimeFormat.LogFile, true);
                    applytablelist.ForEach(p =>
                    {
                        // PB_POSDevice and PB_EmployeeLogin get the same treatment; rows of other
                        // tables keep their Reg_Date.
                        if (p.TableName == "PB_POSDevice")
                        {
                            foreach (DataRow r in dataSet.Tables[p.TableIndex].Rows)
                            {
                                r["Reg_Date"] = adjustTime;
                            }
                        }
                        else if (p.TableName == "PB_EmployeeLogin")
                        {
                            foreach (DataRow r in dataSet.Tables[p.TableIndex].Rows)
                            {
                                r["Reg_Date"] = adjustTime;
                            }
                        }
                    });
                }

                //업로드용 플래그 설정
                ReplaceUPLOAD_FLAG(dataSet);

                // UPLOAD_FLAG has already been set to "1" in every table that has the column, so
                // the XML built here carries that value; 1 is also the value ApplyUpload writes
                // after a successful push.
                List<CommandParameter> cplist = GetXMLParam(applytablelist, dataSet);

                // Login rows are also sent one by one with explicit VarChar and Image types for
                // the password and iris columns; these calls are appended, so they run after all
                // XML applies.
                var applytable = applytablelist.Find(p => p.TableName == "PB_EmployeeLogin");
                if (applytable != null)
                {
                    foreach (DataRow r in dataSet.Tables[applytable.TableIndex].Rows)
                    {
                        CommandParameter cp = new CommandParameter("sp_PB_Demon_EmployeeLogin");
                        cp.AddParameter("@Employee_CODE", r["Employee_CODE"]);
                        cp.AddParameter("@LoginPassword", r["LoginPassword"], ParameterDirection.Input, SqlDbType.VarChar);
                        cp.AddParameter("@IrisData", r["IrisData"], ParameterDirection.Input, SqlDbType.Image);
                        cplist.Add(cp);
                    }
                }
                // Item images and store logos are likewise appended per row as Image parameters,
                // after the login calls.
                applytable = applytablelist.Find(p => p.TableName == "PB_ItemImage");
                if (applytable != null)
                {
                    foreach (DataRow r in dataSet.Tables[applytable.TableIndex].Rows)
                    {
                        CommandParameter cp = new CommandParameter("sp_PB_ItemImage_Update");
                        cp.AddParameter("@Item_CODE", r["Item_CODE"]);
                        cp.AddParameter("@Image", r["Image"], ParameterDirection.Input, SqlDbType.Image);
                        cplist.Add(cp);
                    }
                }
                applytable = applytablelist.Find(p => p.TableName == "PB_StoreLogo");
                if (applytable != null)
                {
                    foreach (DataRow r in dataSet.Tables[applytable.TableIndex].Rows)
                    {
                        CommandParameter cp = new CommandParameter("sp_PB_StoreLogo_Update");
                        cp.AddParameter("@Store_CODE", r["Store_CODE"]);
                        cp.AddParameter("@StoreImage", r["StoreImage"], ParameterDirection.Input, SqlDbType.Image);
                        cplist.Add(cp);
                    }
                }
                // Insert(0) puts these deletes ahead of the XML applies. Because each insert goes
                // to the front, rows end up in reverse order, and later blocks land before earlier
                // ones.
                applytable = applytablelist.Find(p => p.TableName == "PB_Promotion");
                if (applytable != null)
                {
                    foreach (DataRow r in dataSet.Tables[applytable.TableIndex].Rows)
                    {
                        var cp = new CommandParameter("sp_PB_Promotion_DeleteSubInfo");
                        cp.AddParameter("@PromotionCode", r["PromotionCode"]);
                        cplist.Insert(0, cp);
                    }
                }
                // One parameterless delete is queued only when the PB_PointSetting table has rows;
                // an empty table queues nothing.
                applytable = applytablelist.Find(p => p.TableName == "PB_PointSetting");
                if (applytable != null && dataSet.Tables[applytable.TableIndex].Rows.Count > 0)
                {
                    var cp = new CommandParameter("sp_PB_PointSetting_Delete");
                    cplist.Insert(0, cp);
                }
                // After this block the run order is: WorkChange child deletes (last row first),
                // the PointSetting delete, Promotion sub-info deletes (last row first), XML
                // applies in descriptor order, then the login, image and logo calls.
                applytable = applytablelist.Find(p => p.TableName == "PB_WorkChange");
                if (applytable != null)
                {
                    foreach (DataRow r in dataSet.Tables[applytable.TableIndex].Rows)
                    {
                        CommandParameter cp = new CommandParameter("sp_PB_WorkChangeChild_Delete");
                        cp.AddParameter("@Store_CODE", r["Store_CODE"]);
                        cp.AddParameter("@POS_CODE", r["POS_CODE"]);
                        cp.AddParameter("@HDATE", r["HDATE"]);
                        cp.AddParameter("@INO", r["INO"]);
                        cplist.Insert(0, cp);
                    }
                }

                // The whole list goes to the POS database in one ExecProc call.
                VarDemon.Instance.POSConnection.ExecProc(ref cplist);

                // The first descriptor row's EndDate becomes the new master sync date, so the
                // descriptor must have at least one row, or indexing [0] throws.
                ApplySyncUpdate(applytablelist[0].EndDate, true, false, false);
            }
            catch (Exception ex)
            {
                // Errors are logged first and then rethrown unchanged to the caller.
                LoginSystem.Instance.WriteErrorLog(ex);
                throw;
            }
        }
        #endregion

        /// <summary>
        /// 마지막 업로드 데이터 적용
        /// </summary>
        public void ApplyLastUpload()
        {
            try
            {
                // Nothing is fetched or applied while the POS is in training mode.
                if (LoginPOS.Instance.IsTraningMode) return;
                CommandParameter cp = new CommandParameter("sp_PB_Demon_LastUpload");
                cp.AddParameter("@Store_CODE", VarDemon.Instance.StoreCode);
                cp.AddParameter("@POS_CODE", VarDemon.Instance.POSCode);
                DataSet ds = VarDemon.Instance.BOConnection.GetProc(ref cp);
                // A result with no tables ends the call without touching any sync date.
                if (ds.Tables.Count == 0) return;

                List<ApplyTable> applytablelist = FillApplyTable(ds.Tables[ds.Tables.Count - 1]);

                // The same flag rewrite as in ApplyMaster(DataSet) runs before the XML is built.
                ReplaceUPLOAD_FLAG(ds);
                List<CommandParameter> cplist = GetXMLParam(applytablelist, ds);

                VarDemon.Instance.POSConnection.ExecProc(ref cplist);

                // The upload date is set from the local clock at this moment, not from a
                // descriptor EndDate.
                ApplySyncUpdate(DateTime.Now, false, true, false);
            }
            catch
            {
                throw;
            }
        }

        public void ApplyPOSData()
        {
            try
            {
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// POS어드민 DB를 주기적으로 DBCC SHRINKFILE를 해주는 부분
        /// </summary>
        public void ApplyOptimizer()
        {
            try
            {
                // The shrink procedure is run through the list overload of GetProc on the POS
                // connection, and any result it returns is discarded.
                List<CommandParameter> cplist = new List<CommandParameter>();

                var cp = new CommandParameter("sp_PB_Database_Shrink");
                cplist.Add(cp);

                VarDemon.Instance.POSConnection.GetProc(ref cplist);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 전체 업로드를 실행합니다.
        /// </summary>
        /// <param name="isPendingUpload">True - Sync_Upload 값 변경 안함, False - Sync_Upload 값 변경</param>
        public void ApplyUpload(bool isPendingUpload = false)
        {
            try
            {
                CommandParameter cp = new CommandParameter("sp_PB_Demon_Upload2");
                cp.AddParameter("@Store_CODE", VarDemon.Instance.StoreCode);
                cp.AddParameter("@POS_CODE", VarDemon.Instance.POSCode);
                // A pending upload starts from SyncPendingUpload, set by ApplyPendingUpload; a
                // normal one starts from the last recorded SyncUpload.
                cp.AddParameter("@StartDate", DateUtil.Instance.GetFormatString(isPendingUpload ? VarDemon.Instance.SyncPendingUpload : VarDemon.Instance.SyncUpload, DateUtil.DateTimeFormat.LogFile));
                // Here the source is the POS database and the target, below, is the back office:
                // the opposite of ApplyMaster.
                DataSet ds = VarDemon.Instance.POSConnection.GetProc(ref cp);
                if (ds.Tables.Count == 0) return;

                DataTable applytable_dt = ds.Tables[ds.Tables.Count - 1];
                List<ApplyTable> applytablelist = FillApplyTable(applytable_dt);

                // Only while isNewdata is "0" does PB_POSAC get TriggerStop = 0. ToList forces the
                // Select lambda to run; without it the lambda would never execute.
                if (isNewdata == "0")
                    applytablelist.Where(x => x.TableName == "PB_POSAC").Select(c => { c.TriggerStop = 0; return c; }).ToList();

                List<CommandParameter> cplist = GetXMLParam(applytablelist, ds);

                // There is no null check here, so the upload descriptor is expected to list
                // PB_EmployeeLogin and PB_WorkChange.
                var applytable = applytablelist.Find(p => p.TableName == "PB_EmployeeLogin");
                foreach (DataRow r in ds.Tables[applytable.TableIndex].Rows)
                {
                    CommandParameter c = new CommandParameter("sp_PB_Demon_EmployeeLogin");
                    c.AddParameter("@Employee_CODE", r["Employee_CODE"]);
                    c.AddParameter("@LoginPassword", r["LoginPassword"], ParameterDirection.Input, SqlDbType.VarChar);
                    c.AddParameter("@IrisData", r["IrisData"], ParameterDirection.Input, SqlDbType.Image);
                    cplist.Add(c);
                }
                // As in ApplyMaster, WorkChange child deletes are put at the front, ahead of the
                // XML applies.
                applytable = applytablelist.Find(p => p.TableName == "PB_WorkChange");
                foreach (DataRow r in ds.Tables[applytable.TableIndex].Rows)
                {
                    CommandParameter c = new CommandParameter("sp_PB_WorkChangeChild_Delete");
                    c.AddParameter("@Store_CODE", r["Store_CODE"]);
                    c.AddParameter("@POS_CODE", r["POS_CODE"]);
                    c.AddParameter("@HDATE", r["HDATE"]);
                    c.AddParameter("@INO", r["INO"]);
                    cplist.Insert(0, c);
                }

                // The whole list goes to the back office in one call; the local flags below are
                // only written after it returns without throwing.
                VarDemon.Instance.BOConnection.ExecProc(ref cplist);

                foreach (DataRow r in applytable_dt.Rows)
                {
                    // The name is lowercased because it is the lookup key into
                    // SyncTablesPrimaryKey and is also written into the UPDATE text as is.
                    string tablename = r["TableName"]?.ToString()?.ToLower();
                    int tableindex = Retail.Util.ConvertUtil.Instance.ToInt32(r["TableIndex"]?.ToString());
                    int rows = Retail.Util.ConvertUtil.Instance.ToInt32(r["Rows"]?.ToString());
                    StringBuilder sbCommand = new StringBuilder();
                    List<object> batchParams = new List<object>();

                    // Tables with no known primary-key list, or a Rows count of 0, get no flag
                    // update.
                    if (LoginSystem.Instance.SyncTablesPrimaryKey.ContainsKey(tablename)
                        && rows > 0)
                    {
                        // batchCount is checked after each row, so a batch is sent when it reaches
                        // 101 rows. With 250 rows the UPDATEs go out as 101, 101 and a final 48.
                        int batchSize = 100;
                        int batchCount = 0;
                        var lstPrimaryKey = LoginSystem.Instance.SyncTablesPrimaryKey[tablename];
                        // The lowercased name still matches here because the comparison ignores
                        // case.
                        if (tablename.Equals("PB_POSAccount", StringComparison.OrdinalIgnoreCase))
                        {
                            sbCommand.AppendLine("ALTER TABLE PB_POSACCOUNT DISABLE Trigger  ALL");
                        }

                        foreach (DataRow dataRow in ds.Tables[tableindex].Rows)
                        {
                            batchCount++;

                            sbCommand.AppendLine($"UPDATE {tablename} SET");
                            sbCommand.AppendLine(@"UPLOAD_FLAG = 1");
                            // Each key value is added as a parameter numbered by its position in
                            // batchParams. With a two-column key, the first row uses @p0 and @p1
                            // and the second uses @p2 and @p3, and so on until the batch is
                            // flushed.
                            sbCommand.AppendLine($"WHERE {string.Join(" AND ", lstPrimaryKey.Select(m => { batchParams.Add(dataRow[m]?.ToString()); return $"{m}=@p{batchParams.Count - 1}"; }))}");

                            // A full batch is sent with its parameters, then the text, parameters
                            // and counter restart at zero.
                            if (batchCount > batchSize)
                            {
                                CommandParameter c = new CommandParameter(sbCommand.ToString());
                                for (int p = 0; p < batchParams.Count; p++)
                                    c.AddParameter("@p" + p, batchParams[p]);
                                VarDemon.Instance.POSConnection.ExecCommand(ref c);
                                sbCommand.Clear();
                                batchParams.Clear();
                                batchCount = 0;
                            }
                        }

                        // The ENABLE statement is appended to the last batch. If earlier batches
                        // were flushed, the DISABLE went out with the first one, so triggers stay
                        // off in between.
                        if (tablename.Equals("PB_POSAccount", StringComparison.OrdinalIgnoreCase))
                        {
                            sbCommand.AppendLine("ALTER TABLE PB_POSACCOUNT ENABLE Trigger  ALL");
                        }

                        // Sends whatever remains: leftover rows and, for PB_POSAccount, the ENABLE
                        // statement.
                        if (!string.IsNullOrWhiteSpace(sbCommand.ToString()))
                        {
                            CommandParameter c = new CommandParameter(sbCommand.ToString());
                            for (int p = 0; p < batchParams.Count; p++)
                                c.AddParameter("@p" + p, batchParams[p]);
                            VarDemon.Instance.POSConnection.ExecCommand(ref c);
                            sbCommand.Clear();
                            batchParams.Clear();
                        }
                    }
                }

                // A pending upload leaves SyncUpload alone; only a normal upload moves it to the
                // first descriptor row's EndDate.
                if (!isPendingUpload)
                    ApplySyncUpdate(applytablelist[0].EndDate, false, true, false);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 보류됐던 업로드 핸들러
        /// </summary>
        public void ApplyPendingUpload()
        {
            try
            {
                CommandParameter cp = new CommandParameter("sp_PB_GetPendingSync_Dates");
                cp.AddParameter("@Store_CODE", VarDemon.Instance.StoreCode);
                cp.AddParameter("@POS_CODE", VarDemon.Instance.POSCode);
                // The result is expected to hold two tables: index 0 for sales dates and index 1
                // for management dates.
                DataSet ds = VarDemon.Instance.POSConnection.GetProc(ref cp);

                // When both tables are empty there is nothing pending and the call ends.
                if (ds.Tables[0].Rows.Count < 1 && ds.Tables[1].Rows.Count < 1)
                    return;
                // Both tables are reordered with ObjectUtil.RandomizeDataTableSort before any rows
                // are taken.
                DataTable dt_sales = ObjectUtil.Instance.RandomizeDataTableSort(ds.Tables[0]);
                DataTable dt_manage = ObjectUtil.Instance.RandomizeDataTableSort(ds.Tables[1]);

                // At most two dates from each table are processed per call. Each sets
                // SyncPendingUpload and runs ApplyUpload(true), so SyncUpload itself is never
                // moved here.
                for (int i = 0; i < dt_sales.Rows.Count && i < 2; i++)
                {
                    VarDemon.Instance.SyncPendingUpload = ConvertUtil.Instance.ToDateTime(dt_sales.Rows[i]["Reg_Date"]);
                    ApplyUpload(true);
                }
                for (int i = 0; i < dt_manage.Rows.Count && i < 2; i++)
                {
                    VarDemon.Instance.SyncPendingUpload = ConvertUtil.Instance.ToDateTime(dt_manage.Rows[i]["Reg_Date"]);
                    ApplyUpload(true);
                }
            }
            catch
            {
                throw;
            }
        }

        #region : 기타 함수들 ()
        /// <summary>
        /// 서버 DB에 동기화 날짜 업데이트
        /// </summary>
        /// <param name="master">마스터</param>
        /// <param name="upload">업로드</param>
        /// <param name="posdata">포스자료</param>
        private void ApplySyncUpdate(DateTime syncdate, bool master, bool upload, bool posdata)
        {
            try
            {
                // The sync date parameters are added only for the flags that are true; the other
                // settings (employee, versions, connection flag) are sent on every call.
                CommandParameter cp = new CommandParameter("sp_PB_StorePOSSetting_Update");
                cp.AddParameter("@Store_CODE", VarDemon.Instance.StoreCode);
                cp.AddParameter("@POS_CODE", VarDemon.Instance.POSCode);
                cp.AddParameter("@Reg_Employee", VarDemon.Instance.EmployeeCode);
                cp.AddParameter("@ProgramVersion", LoginSystem.Instance.MainProgramVer);
                cp.AddParameter("@SchemaVersion", LoginSystem.Instance.POSSchemaVer);
                cp.AddParameter("@IsPosConnection", ConvertUtil.Instance.ToBoolString(true));
                if (master) cp.AddParameter("@SyncMaster", DateUtil.Instance.GetFormatString(syncdate, DateUtil.DateTimeFormat.LogFile));
                if (upload) cp.AddParameter("@SyncUpload", DateUtil.Instance.GetFormatString(syncdate, DateUtil.DateTimeFormat.LogFile));
                if (posdata) cp.AddParameter("@SyncPOSData", DateUtil.Instance.GetFormatString(syncdate, DateUtil.DateTimeFormat.LogFile));

                // The POS write must succeed; if it throws, neither the back office nor VarDemon
                // is updated.
                VarDemon.Instance.POSConnection.ExecProc(ref cp);

                try
                {
                    // The same parameters are sent to the back office, but any failure there is
                    // swallowed, so the back office can be left with an older date than the POS.
                    VarDemon.Instance.BOConnection.ExecProc(ref cp);
                }
                catch { }

                // The in-memory dates change only after the POS write succeeded. These values feed
                // the next call's @StartDate.
                if (master) VarDemon.Instance.SyncMaster = syncdate;
                if (upload) VarDemon.Instance.SyncUpload = syncdate;
                if (posdata) VarDemon.Instance.SyncPOSData = syncdate;
            }
            catch
            {
                throw;
            }
        }

        //한번에 처리할 수 있는 레코드가 다름
        //프로시져를 나눠서 처리해줌
        private CommandParameter GetXMLParam(ApplyTable applytable, DataTable datatable)
        {
            try
            {
                string dataTableName = datatable.TableName;
                CommandParameter cp = new CommandParameter("sp_PB_Demon_Apply");
                cp.AddParameter("@TableName", applytable.TableName);
                // ExcuteType and TriggerStop are sent as read from the descriptor (or as changed
                // by ApplyUpload for PB_POSAC).
                cp.AddParameter("@ExcuteType", applytable.ExcuteType);
                cp.AddParameter("@TriggerStop", applytable.TriggerStop);
                using (StringWriter sw = new StringWriter())
                {
                    // The table is renamed only while the XML is written, so each row element is
                    // named DataTable, and the old name is restored afterwards.
                    datatable.TableName = "DataTable";
                    // The XML has no schema, only data, and writes nested relations
                    // hierarchically.
                    datatable.WriteXml(sw, XmlWriteMode.IgnoreSchema, true);

                    cp.AddParameter("@XmlData", sw.ToString(), ParameterDirection.Input, SqlDbType.Xml);
                }
                datatable.TableName = dataTableName;

                return cp;
            }
            catch
            {
                throw;
            }
        }

        private List<CommandParameter> GetXMLParam(List<ApplyTable> applytablelist, DataSet dataset)
        {
            try
            {
                List<CommandParameter> rtn = new List<CommandParameter>();

                // The DataSet is renamed, and each chunk below is built in a new DataSet also
                // called "DataSet".
                dataset.DataSetName = "DataSet";

                foreach (var applytable in applytablelist)
                {
                    var dt = dataset.Tables[applytable.TableIndex];
                    // Empty tables produce no command at all.
                    if (dt.Rows.Count == 0) continue;

                    // The average row size comes from the serialized size of the whole table.
                    // Example: 2,000,000 bytes over 10,000 rows gives 200 bytes a row, so maxRows
                    // = 400000 / 200 = 2000.
                    var rowsize = GetDataTableSize(dt) / dt.Rows.Count;
                    // If the serialized size is smaller than the row count, integer division gives
                    // 0. Forcing 1 avoids dividing by zero and makes maxRows 400000.
                    if (rowsize == 0) rowsize = 1;
                    int maxRows = 400000 / rowsize;

                    using (DataSet clone_ds = new DataSet("DataSet") { RemotingFormat = SerializationFormat.Binary })
                    {
                        // The clone copies only the columns; rows are imported one by one below.
                        clone_ds.Tables.Add(dt.Clone());
                        DataTable clone_dt = clone_ds.Tables[0];

                        int i = 0;
                        foreach (DataRow r in dt.Rows)
                        {
                            i++;

                            clone_dt.ImportRow(r);

                            // The check runs after the import, so each full chunk holds maxRows +
                            // 1 rows. With maxRows 2000, 5000 rows are sent as 2001, 2001 and 998.
                            if (i > maxRows)
                            {
                                rtn.Add(GetXMLParam(applytable, clone_dt));
                                clone_dt.Rows.Clear();
                                i = 0;
                            }
                        }

                        // The final partial chunk is sent if any rows are left.
                        if (clone_dt.Rows.Count > 0)
                            rtn.Add(GetXMLParam(applytable, clone_dt));
                    }
                }

                return rtn;
            }
            catch
            {
                throw;
            }
        }

        private int GetDataTableSize(DataTable datatable)
        {
            try
            {
                using (MemoryStream memoryStream = new MemoryStream())
                {
                    // The size is the length of the DataTable serialised with BinaryFormatter; it
                    // is only used to estimate rows per chunk.
                    BinaryFormatter bf = new BinaryFormatter();

                    bf.Serialize(memoryStream, datatable);
                    memoryStream.Seek(0, SeekOrigin.Begin);

                    byte[] bytedata = memoryStream.ToArray();
                    memoryStream.Close();

                    return bytedata.Length;
                }
            }
            catch
            {
                // Any failure while serialising the whole table falls back to measuring only the
                // row values.
                return GetDataTableSizeBuffered(datatable);
            }
        }

        private int GetDataTableSizeBuffered(DataTable datatable)
        {
            try
            {
                // Copies each row's ItemArray into a jagged array, so only cell values are
                // measured, without column definitions.
                object[][] obs = new object[datatable.Rows.Count][];
                for (int i = 0; i < datatable.Rows.Count; i++)
                {
                    obs[i] = datatable.Rows[i].ItemArray;
                }
                using (MemoryStream memoryStream = new MemoryStream())
                using (BufferedStream bufferedStream = new BufferedStream(memoryStream))
                {
                    BinaryFormatter bf = new BinaryFormatter();

                    bf.Serialize(bufferedStream, obs);
                    memoryStream.Seek(0, SeekOrigin.Begin);

                    byte[] bytedata = memoryStream.ToArray();
                    memoryStream.Close();

                    return bytedata.Length;
                }
            }
            catch
            {
                throw;
            }
        }

        private List<ApplyTable> FillApplyTable(DataTable datatable)
        {
            try
            {
                List<ApplyTable> list = new List<ApplyTable>();
                foreach (DataRow r in datatable.Rows)
                {
                    // Each descriptor row becomes one ApplyTable, kept in row order, so [0] in the
                    // callers is the first descriptor row.
                    ApplyTable applytable = new ApplyTable()
                    {
                        TableIndex = ConvertUtil.Instance.ToInt32(r["TableIndex"]),
                        TableName = ConvertUtil.Instance.ToString(r["TableName"]),
                        ExcuteType = ConvertUtil.Instance.ToString(r["ExcuteType"]),
                        TriggerStop = ConvertUtil.Instance.ToInt32(r["TriggerStop"]),
                        EndDate = ConvertUtil.Instance.ToDateTime(r["EndDate"])
                    };
                    list.Add(applytable);
                }

                return list;
            }
            catch
            {
                throw;
            }
        }

        private void ReplaceUPLOAD_FLAG(DataSet ds)
        {
            // A null DataSet is ignored. Every table is visited, including the descriptor, though
            // a table without UPLOAD_FLAG is left unchanged.
            if (ds != null)
                ds.Tables.OfType<DataTable>().ToList().ForEach(dt =>
                {
                    ReplaceUPLOAD_FLAG(dt);
                });
        }

        private void ReplaceUPLOAD_FLAG(DataTable dt)
        {
            try
            {
                // Returns when the table is null or has no UPLOAD_FLAG column.
                if (dt?.Columns?.Contains("UPLOAD_FLAG") != true)
                    return;

                foreach (DataRow r in dt.Rows)
                {
                    // The string "1" is assigned to every row, so rows already flagged stay the
                    // same.
                    r["UPLOAD_FLAG"] = "1";
                }
            }
            catch
            {
                throw;
            }
        }
        #endregion
    }
}
