/*
 * Turns subscription sales, returns and pauses into scheduled grant and revoke log rows for
 * BioStar access groups, and later applies those logs to the BioStar server. InsertAfterSale,
 * InsertAfterPause and SyncOldSales build rows through the NewItem_* factories and save them
 * through the shared DLBioStarAccess instance. SyncBioStarAccess loads the logs that are due, runs
 * every grant log first and saves, then runs every revoke log and saves again. Settings come from
 * the static LoginBioStarServer options, and server calls go through
 * LoginBioStarServer.Instance.API. Rows must exist from the insert methods before the sync can act
 * on them.
 */
using Retail.DataAccess;
using Retail.DataLayer;
using Retail.Object;
using Retail.Util;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading.Tasks;
using VelveTro.BioStar.API;
using VelveTro.BioStar.DTOs.RequestResponse;
using VelveTro.BioStar.DTOs.RequestResponse.BaseClasses;
using VelveTro.BioStar.DTOs;

namespace Retail.BusinessLayer
{
    /// <summary>
    /// Business layer over DLBioStarAccess: persistence goes to the data layer, BioStar REST calls
    /// go to the shared API client, and most public methods rethrow whatever those throw.
    /// </summary>
    public class BLBioStarAccess : IBizLayer
    {
        /// <summary>
        /// Kept from the constructor; the methods shown go through m_DLBioStarAccess instead.
        /// </summary>
        private IAccessLayer m_IAccessLayer;
        /// <summary>
        /// The single data-layer object that every read, save and trigger toggle in this class goes
        /// through.
        /// </summary>
        private DLBioStarAccess m_DLBioStarAccess;
        public BLBioStarAccess(IAccessLayer iaccesslayer)
        {
            try
            {
                m_IAccessLayer = iaccesslayer;
                // The data layer is built from the same access layer, so both work against one
                // connection context.
                m_DLBioStarAccess = new DLBioStarAccess(iaccesslayer);
            }
            catch (Exception exc)
            { throw; }
        }

        public object GetData()
        {
            try
            {
                // Passes straight through; the shape of the returned object is decided by the data
                // layer.
                return m_DLBioStarAccess.GetData();
            }
            catch (Exception exc)
            { throw; }
        }

        public List<BioStarAccess> GetViewData(String Customer_Code, String BillNumber, String Store_Code, String POS_Code, String Item_Code, String OperationType, String TransactionType, String GenerationType, String OperationFinished, String OperationSuccess, String OperationCancelled, String CreationDate_B1, String CreationDate_B2, String ScheduledDate_B1, String ScheduledDate_B2)
        {
            try
            {
                // All fifteen filter strings are forwarded unchanged and in the same order; the
                // class neither parses nor checks them.
                return m_DLBioStarAccess.GetViewData(Customer_Code, BillNumber, Store_Code, POS_Code, Item_Code, OperationType, TransactionType, GenerationType, OperationFinished, OperationSuccess, OperationCancelled, CreationDate_B1, CreationDate_B2, ScheduledDate_B1, ScheduledDate_B2);
            }
            catch (Exception exc)
            { throw; }
        }

        public void SaveData(object obj)
        {
            try
            {
                // Takes object because callers here pass a whole List<BioStarAccess>, not a single
                // row.
                m_DLBioStarAccess.SaveData(obj);
            }
            catch (Exception exc)
            {
                throw;
            }
        }
        /// <summary>
        /// Saves with the sync trigger off. The finally block turns it back on after a successful
        /// save, after a failed save, and also when DisableSyncTriger itself throws.
        /// </summary>
        public void SaveDataDisableSyncTriger(object obj)
        {
            try
            {
                // Disabling must come before the save, so the status updates written by
                // SyncBioStarAccess do not fire the trigger that reacts to log changes.
                DisableSyncTriger();
                m_DLBioStarAccess.SaveData(obj);
            }
            catch (Exception exc)
            {
                throw;
            }
            finally { EnableSyncTriger(); }
        }

        public object NewItem()
        {
            try
            {
                // A blank row marked Inserted so that SaveData treats it as new.
                return new BioStarAccess() { RowState = E_RowState.Inserted };
            }
            catch (Exception exc)
            {
                throw;
            }
        }
        /// <summary>
        /// Builds a log for one sold subscription line. GenerationType "0" marks it as made from a
        /// live sale. For transactionType "0" (sale) the schedule date comes from the line's
        /// POSD_SUB: a grant (operationType "0") uses StartDate and a revoke uses EndDate. For any
        /// other transaction type, such as the return rows from InsertAfterSale, the date is the
        /// current time.
        /// </summary>
        public BioStarAccess NewItem_SUB(POSH pOSH, POSD pOSD, String operationType, String transactionType, String AGs)
        {
            try
            {
                // Default schedule is now, in DateTimeFormat1. Only sale transactions replace it.
                var ScheduledTime = DateUtil.Instance.GetFormatString(DateTime.Now, DateUtil.DateTimeFormat.DateTimeFormat1);
                // Example: a subscription from the 1st to the 30th gives a grant log dated the 1st
                // and a revoke log dated the 30th.
                if (transactionType == "0")
                    ScheduledTime = DateUtil.Instance.GetFormatString((operationType == "0") ? pOSD.POSD_SUB.StartDate : pOSD.POSD_SUB.EndDate, DateUtil.DateTimeFormat.DateTimeFormat1);
                return new BioStarAccess()
                {
                    RowState = E_RowState.Inserted,
                    Store_CODE = pOSH.Store_CODE,
                    POS_CODE = pOSH.POS_CODE,
                    HDATE = pOSH.HDATE,
                    BillType = pOSH.BillType,
                    HNO = pOSH.HNO,
                    SNO = pOSD.SNO,
                    Item_Code = pOSD.Item_CODE,
                    Customer_Code = pOSH.Customer_CODE,
                    BillNumber = pOSH.BillNumber,
                    GenerationType = "0",
                    OperationType = operationType,
                    TransactionType = transactionType,
                    AccessGroupsIDs_SeparatedComa_ToBeEffacted = AGs,
                    OperationScheduledDate = ScheduledTime,
                };
            }
            catch (Exception exc)
            {
                throw;
            }
        }
        /// <summary>
        /// Builds a log for a pause on a subscription line; TransactionType "2" marks pause logs.
        /// The dates are the reverse of a sale: the revoke ("1") is scheduled at Pause_StartDate
        /// and the grant ("0") at Pause_EndDate. Access is therefore removed while the pause runs
        /// and restored when it ends.
        /// </summary>
        public BioStarAccess NewItem_SUB_Pause(string customer_CODE, POSD pOSD, POSD_SUB_Pause pause, string operationType, string AGs)
        {
            try
            {
                // BillNumber is rebuilt by joining the line's key fields, with the same order as
                // in InsertAfterPause, so pause logs match the bill number of the original sale
                // logs.
                return new BioStarAccess()
                {
                    RowState = E_RowState.Inserted,
                    Store_CODE = pOSD.Store_CODE,
                    POS_CODE = pOSD.POS_CODE,
                    HDATE = pOSD.HDATE,
                    BillType = pOSD.BillType,
                    HNO = pOSD.HNO,
                    SNO = pOSD.SNO,
                    Item_Code = pOSD.Item_CODE,
                    Customer_Code = customer_CODE,
                    BillNumber = pOSD.Store_CODE + pOSD.POS_CODE + pOSD.HDATE + pOSD.BillType + pOSD.HNO,
                    Pause_Code = pause.Pause_Code,
                    GenerationType = "1",
                    OperationType = operationType,
                    TransactionType = "2",
                    AccessGroupsIDs_SeparatedComa_ToBeEffacted = AGs,
                    OperationScheduledDate = DateUtil.Instance.GetFormatString((operationType == "0") ? pause.Pause_EndDate : pause.Pause_StartDate, DateUtil.DateTimeFormat.DateTimeFormat1),
                };
            }
            catch (Exception exc)
            {
                throw;
            }
        }
        /// <summary>
        /// Same grant/revoke pair as NewItem_SUB, but read from a DataRow of older sales that were
        /// never synced. These rows get GenerationType "1" and TransactionType "0". The access
        /// groups are read from the row rather than passed in.
        /// </summary>
        public BioStarAccess NewItem_OldSub(DataRow row, string operationType)
        {
            try
            {
                // The start/end choice follows the same rule as live sales: StartDate for grants,
                // EndDate for revokes.
                var ScheduledTime = DateUtil.Instance.GetFormatString((operationType == "0") ? row["StartDate"]?.ToString() : row["EndDate"]?.ToString(), DateUtil.DateTimeFormat.DateTimeFormat1);
                return new BioStarAccess()
                {
                    RowState = E_RowState.Inserted,
                    Store_CODE = row["Store_CODE"].ToString(),
                    POS_CODE = row["POS_CODE"].ToString(),
                    HDATE = row["HDATE"].ToString(),
                    BillType = row["BillType"].ToString(),
                    HNO = row["HNO"].ToString(),
                    SNO = ConvertUtil.Instance.ToInt32(row["SNO"]),
                    Item_Code = row["Item_CODE"].ToString(),
                    Customer_Code = row["Customer_Code"].ToString(),
                    BillNumber = row["BillNumber"].ToString(),
                    GenerationType = "1",
                    OperationType = operationType,
                    TransactionType = "0",
                    AccessGroupsIDs_SeparatedComa_ToBeEffacted = ConvertUtil.Instance.ToString(row["AccessGroupsIDs_SeparatedComa_ToBeEffacted"]),
                    OperationScheduledDate = ScheduledTime,
                };
            }
            catch (Exception exc)
            {
                throw;
            }
        }
        /// <summary>
        /// Pause counterpart of NewItem_OldSub: TransactionType "2", with Pause_Code taken from the
        /// row. Like NewItem_SUB_Pause, the grant is dated at the pause end and the revoke at the
        /// pause start.
        /// </summary>
        public BioStarAccess NewItem_Old_Pause(DataRow row, string operationType)
        {
            try
            {
                return new BioStarAccess()
                {
                    RowState = E_RowState.Inserted,
                    Store_CODE = row["Store_CODE"].ToString(),
                    POS_CODE = row["POS_CODE"].ToString(),
                    HDATE = row["HDATE"].ToString(),
                    BillType = row["BillType"].ToString(),
                    HNO = row["HNO"].ToString(),
                    SNO = ConvertUtil.Instance.ToInt32(row["SNO"]),
                    Item_Code = row["Item_CODE"].ToString(),
                    Customer_Code = row["Customer_Code"].ToString(),
                    BillNumber = row["BillNumber"].ToString(),
                    Pause_Code = row["Pause_Code"].ToString(),
                    GenerationType = "1",
                    OperationType = operationType,
                    TransactionType = "2",
                    AccessGroupsIDs_SeparatedComa_ToBeEffacted = ConvertUtil.Instance.ToString(row["AccessGroupsIDs_SeparatedComa_ToBeEffacted"]),
                    OperationScheduledDate = DateUtil.Instance.GetFormatString((operationType == "0") ? row["Pause_EndDate"].ToString() : row["Pause_StartDate"].ToString(), DateUtil.DateTimeFormat.DateTimeFormat1),
                };
            }
            catch (Exception exc)
            {
                throw;
            }
        }
        
        /// <summary>
        /// Called after a bill is saved. It writes a grant and a revoke log for each subscription
        /// line that is not a return, and one immediate revoke log for each returned subscription
        /// line. All rows go out in one SaveData call.
        /// </summary>
        public void InsertAfterSale(POSH pOSH)
        {
            try
            {

                // Nothing is logged when BioStar sales sync is switched off. These sales are not
                // queued for a later run.
                if (!LoginBioStarServer.SalesSyncOptions.IsActive) return;

                // Only bills of type "10" that contain at least one "I0109" item go on; every
                // other bill returns here without writing anything.
                if (pOSH.BillType != "10" || !pOSH.POSDList.Any(D => D.ItemType == "I0109")) return;//check if sales bill and has subscription

                // The general member code is shared by walk-in customers, so it is never given its
                // own access groups.
                if (pOSH.Customer_CODE == LoginSystem.Instance.GeneralMemberCode) return; //avoid general memmer


                string BillNumber = pOSH.BillNumber;

                // Table 0 of this data set must hold one row per bill line with its
                // BioStarAGs_SeparatedComa; the loop below looks lines up by SNO.
                DataSet ds = m_DLBioStarAccess.GetBefforSaveSalesDATA(BillNumber);

                var logsList = new List<BioStarAccess>();

                foreach (POSD pOSD in pOSH.POSDList.Where(D => D.ItemType == "I0109" && D.ReturnCHK != "1"))
                {
                    // First throws when no row has the line's SNO, and the whole bill then fails
                    // to log. A DBNull group list comes through as the converter's string value.
                    String AGs = ConvertUtil.Instance.ToString(ds.Tables[0].Rows.OfType<DataRow>().First(dr => ConvertUtil.Instance.ToInt32(dr["SNO"]) == pOSD.SNO)["BioStarAGs_SeparatedComa"]);
                    // The grant and revoke are added as a pair, each scheduled by NewItem_SUB from
                    // the subscription's own start and end dates.
                    logsList.Add(NewItem_SUB(pOSH, pOSD, "0", "0", AGs));//grant
                    logsList.Add(NewItem_SUB(pOSH, pOSD, "1", "0", AGs));//revoke
                }

                // Returned lines get only a revoke with TransactionType "1", an empty group list
                // and a schedule date of now. The revoke pass then works out which groups to
                // remove from the customer's earlier grants.
                foreach (POSD pOSD in pOSH.POSDList.Where(D => D.ItemType == "I0109" && D.ReturnCHK == "1"))//return
                    logsList.Add(NewItem_SUB(pOSH, pOSD, operationType: "1", "1", AGs: ""));

                // The whole list is saved at once, so rows already built are not written when a
                // later line throws.
                SaveData(logsList);
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// Records a pause on a subscription line as a revoke at the pause start and a grant at the
        /// pause end. The groups used are the ones the original subscription logs carry.
        /// </summary>
        public void InsertAfterPause(string customer_code, POSD pOSD, POSD_SUB_Pause pause)
        {
            try
            {
                // Same concatenation as NewItem_SUB_Pause, so the lookup below finds the logs that
                // sale produced.
                string BillNumber = pOSD.Store_CODE + pOSD.POS_CODE + pOSD.HDATE + pOSD.BillType + pOSD.HNO;

                var logsList = new List<BioStarAccess>();

                var dtb_OldSub = m_DLBioStarAccess.GetAccessGroupsBefforSavePauseLogs(BillNumber, pOSD.SNO);
                // With no stored logs for this bill and SNO there is nothing on the server to
                // pause, so the pause is silently skipped.
                if (dtb_OldSub.Rows.Count == 0) return;//old subscription not synced

                // Only the first row is read; every log of the same sale line is expected to carry
                // the same group list.
                var AGs = ConvertUtil.Instance.ToString(dtb_OldSub.Rows.OfType<DataRow>().First()["AccessGroupsIDs_SeparatedComa_ToBeEffacted"]);


                // Revoke first, then grant. Both rows carry the same Pause_Code, which
                // FinNonConflictedAccessGroupsToRevoke uses to pair a pause's revoke with its
                // grant.
                logsList.Add(NewItem_SUB_Pause(customer_code, pOSD, pause, "1", AGs));//revoke AG for currnet user
                logsList.Add(NewItem_SUB_Pause(customer_code, pOSD, pause, "0", AGs));//Grant AG for future user

                SaveData(logsList);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Must be paired with EnableSyncTriger. SaveDataDisableSyncTriger does this with a finally
        /// block.
        /// </summary>
        public void DisableSyncTriger()
        {
            m_DLBioStarAccess.DisableSyncTriger();
        }
        public void EnableSyncTriger()
        {
            m_DLBioStarAccess.EnableSyncTriger();
        }

        /// <summary>
        /// Applies due logs to the BioStar server in two passes: grants (OperationType "0") first,
        /// then revokes ("1"). Each pass ends with a save using the trigger disabled. Each log's
        /// outcome is written onto the log itself as a result flag, a failure counter or a note; it
        /// is not thrown. Only failures outside the per-log try blocks escape to the caller.
        /// </summary>
        public async Task SyncBioStarAccess()
        {

            try
            {
                if (!LoginBioStarServer.SalesSyncOptions.IsActive ) return;//just in case
                // The cutoff passed is five minutes before now; which logs count as elapsed
                // against it is decided by the data layer.
                var elapsedLogs = m_DLBioStarAccess.GetElapsedLogs(DateTime.Now.AddMinutes(-5));
                if (elapsedLogs.Count() == 0) return; //no update/insert logs , just return

                #region  Prepare
                List<BS_User> bS_Users = null;
                List<string> AgsIDs = null;
                string bsConnectionError = null;
                try
                {
                    // The large limit is meant to fetch all users in a single call, so existence
                    // checks below run in memory rather than once per log.
                    var allUsersResult = await LoginBioStarServer.Instance.API.GetAllUsersAsync(new ListAllUsersV2Request { Limit = 10000000 });
                    bS_Users = allUsersResult.UserCollection.Rows;

                    var bsAGs_Result = await LoginBioStarServer.Instance.API.ListAGs();
                    // Only the IDs of access groups that exist on the server are kept. Grant logs
                    // are split against this list.
                    AgsIDs = bsAGs_Result.Rows.Select(G => G.id).ToList();

                }
                catch (Exception exc)
                {
                    // A failure to reach the server does not stop the run. The message is stored
                    // here, and every log in both passes is then charged one failure and left
                    // unfinished, so a later run retries it.
                    bsConnectionError = "1" + exc.Message;
                }

                (List<BS_User> bS_Users, List<String> newbS_Users_CustomerCodes) processData = (bS_Users, new List<String>());

                // Used only after the connection-error check has passed, so bS_Users is always
                // loaded when this runs.
                bool UserExist(string customer_code, ref (List<BS_User> bS_Users, List<String> newbS_Users_CustomerCodes) a) =>
                    a.bS_Users.Any(U => U.user_id == customer_code) ||
                    a.newbS_Users_CustomerCodes.Contains(customer_code);  
                #endregion

                #region Prepare Subscription
                // Grant pass. Every grant log is marked Modified, so the save below writes back
                // whatever outcome it ends with.
                foreach (BioStarAccess log in elapsedLogs.Where(L => L.OperationType == "0"))
                {

                    log.RowState = E_RowState.Modified;
                    // Too many failures ends the log as cancelled and unsuccessful, and it is not
                    // retried again. This limit is only checked in the grant pass.
                    if (log.FaileCounter >= LoginBioStarServer.CustomersSyncOptions.MaxFaileCount)
                    {
                        log.OperationSuccess = false;
                        log.OperationFinished = log.OperationCancelled = true;
                        log.OtherNotes += "Max Faile Count Reached /";
                        continue;
                    }
                    if (bsConnectionError != null)
                    {
                        log.LastErrorMessage = bsConnectionError;
                        log.FaileCounter++;
                        log.LastFaileDate = DateUtil.Instance.GetFormatString(DateTime.Now, DateUtil.DateTimeFormat.DateTimeFormat1);
                        continue;
                    }


                    // Reloads all of this customer's logs. The current row must be among them, or
                    // First throws and the whole sync stops.
                    var customerLogs = m_DLBioStarAccess.GetCustomerLogs(log.Customer_Code);
                    var currentLog = customerLogs.First(R => R.ID == log.ID);
                    // A line returned after this grant was logged is cancelled instead of granted;
                    // the return's own revoke log handles access.
                    if (ConvertUtil.Instance.ToDecimal(currentLog.ReturnQuantity) > 0)
                    {
                        log.OperationFinished = log.OperationCancelled = true;
                        log.OtherNotes += "Already returnd /";
                        continue;
                    }

                    // A missing user with auto-create disabled cancels the log for good, without
                    // counting a failure.
                    if (!UserExist(log.Customer_Code, ref processData))//check if user exist or has been created by the previous logs
                        if (!LoginBioStarServer.SalesSyncOptions.CreateUserIfNotExist)
                        {
                            log.LastErrorMessage = "User dose not exist on server , and the option create user if not exist was disabled";
                            log.OperationFinished = log.OperationCancelled = true;
                            continue;
                        }

                    // Reached when the user exists, or when auto-create is on; only the second
                    // case uploads.
                    if (!UserExist(log.Customer_Code, ref processData))
                    {
                        try
                        {
                            // New users are put in group "1", enabled, and active from now for the
                            // configured number of days. The extra customer lookup is done in
                            // UploadNewUserToServer(string,...).
                            await UploadNewUserToServer(
                                                        customer_code: log.Customer_Code,
                                                        disabled: false,
                                                        userGroupID: "1",
                                                        activeStartDate: DateTime.Now,
                                                        activeEndDate: DateTime.Now.AddDays(LoginBioStarServer.CustomersSyncOptions.ActiveDates));
                            // Recorded only after a successful upload, so a failed upload is
                            // attempted again on the next log for that customer.
                            processData.newbS_Users_CustomerCodes.Add(log.Customer_Code);
                        }
                        catch (Exception exc)
                        {
                            log.LastErrorMessage = "Failed to upload new user: " + exc.Message;
                            log.FaileCounter++;
                            log.LastFaileDate = DateUtil.Instance.GetFormatString(DateTime.Now, DateUtil.DateTimeFormat.DateTimeFormat1);
                            continue;
                        }
                    }



                    // Example: the log asks for {3,7} and the server has {3,5}. Group 3 is added,
                    // and 7 is only noted as missing. The log still succeeds even if none of its
                    // groups exist.
                    var AGs_ToBe_Added = log.AGs_IDs_ToBeEffacted.Intersect(AgsIDs).ToList();
                    var AGs_NotExist = log.AGs_IDs_ToBeEffacted.Except(AgsIDs).ToList();
                    try
                    {
                        await AddAccessGroupsToUser(log.Customer_Code, AGs_ToBe_Added);
                    }
                    catch (Exception exc)
                    {
                        log.LastErrorMessage = "Failed add Access Groups to the user: "+exc.Message;
                        log.FaileCounter++;
                        continue;
                    }
                    // Only the groups actually sent are stored as effected. The revoke logic
                    // compares against this list, not against the requested one.
                    log.Effacted_AccessGroupsIDs_SeparatedComa = String.Join(",", AGs_ToBe_Added);
                    log.OperationSuccess = log.OperationFinished = true;
                    log.OperationCancelled = false;
                    if (AGs_NotExist.Count > 0)
                        log.OtherNotes += "AccessGroups Ids that dose not exist: " + String.Join(",", AGs_NotExist) + " / ";

                    #region change Customer Active Date
                    // Optional: sets the user's expiry to the latest scheduled revoke among this
                    // customer's non-returned sale grants. Failing here adds a note but does not
                    // undo the grant's success.
                    if(LoginBioStarServer.SalesSyncOptions.ChangeCustomersActiveDateBasedOnSales)
                        try
                        {
                            // Each grant's RevokeDate comes from its child revoke log, the one
                            // whose ParentLogID points at it. Setting it on the shared objects
                            // lets the Max below read it again.
                            var grantLogs = customerLogs.Where(L => L.OperationType == "0" && L.TransactionType == "0" && ConvertUtil.Instance.ToDecimal(L.ReturnQuantity) == 0);
                            foreach (var loggg in grantLogs)
                                loggg.RevokeDate = DateUtil.Instance.ToDateTime(customerLogs.FirstOrDefault(L => L.ParentLogID == loggg.ID && L.OperationType == "1" && L.TransactionType == "0")?.OperationScheduledDate);

                            if (grantLogs.Count() > 0)
                            {
                                var logsRemovalStartDate = grantLogs.Max(L => L.RevokeDate);
                                dynamic userDetails = new System.Dynamic.ExpandoObject();
                                userDetails.user_id = log.Customer_Code;
                                userDetails.expiry_datetime = logsRemovalStartDate;
                                // Only user_id and expiry_datetime are sent, so other user fields
                                // are left untouched by this call.
                                await LoginBioStarServer.Instance.API.UpdateUserDetails(log.Customer_Code, userDetails);
                            }
                        }
                        catch (Exception exc)
                        {
                            log.OtherNotes += "Failed to change user end Date , " + exc.Message + " /";
                        }
                    #endregion
                }
                // Saving before the revoke pass lets that pass, which reloads customer logs
                // through the data layer, see grants finished earlier in this run and the groups
                // they effected.
                SaveDataDisableSyncTriger(elapsedLogs);
                #endregion

                #region  Prepare RevokeAccessGroups
                // Revoke pass. It has no max-failure cutoff, so a failing revoke is retried on
                // every run.
                foreach (BioStarAccess log in elapsedLogs.Where(L => L.OperationType == "1"))
                {
                    log.RowState = E_RowState.Modified;

                    if (bsConnectionError != null)
                    {
                        log.LastErrorMessage = bsConnectionError;
                        log.FaileCounter++;
                        log.LastFaileDate = DateUtil.Instance.GetFormatString(DateTime.Now, DateUtil.DateTimeFormat.DateTimeFormat1);
                        continue;
                    }
                    var customerLogs = m_DLBioStarAccess.GetCustomerLogs(log.Customer_Code);
                    customerLogs.First(R => R.ID == log.ID);
                    // A customer missing from the server has nothing to revoke, so the log is
                    // closed as cancelled.
                    if (!UserExist(log.Customer_Code, ref processData))
                    {
                        log.OtherNotes += "User dose not exist on server /";
                        log.OperationFinished = log.OperationCancelled = true;
                        continue;
                    }

                    // Groups that another active grant still covers at this revoke date are left
                    // in place; only the rest are sent to the server.
                    var AGs_ToBe_Revoked = FinNonConflictedAccessGroupsToRevoke(log, customerLogs);

                    try
                    {
                        // The returned list of groups the user actually had is not used. The log
                        // records every group in AGs_ToBe_Revoked, even those the user no longer
                        // held.
                        await RevokeAccessGroups(log.Customer_Code, AGs_ToBe_Revoked);
                    }
                    catch (Exception exc)
                    {
                        log.LastErrorMessage = "Failed add Access Groups to the user: " + exc.Message;
                        log.FaileCounter++;
                        continue;
                    }
                    log.Effacted_AccessGroupsIDs_SeparatedComa = String.Join(",", AGs_ToBe_Revoked);
                    log.OperationSuccess = log.OperationFinished = true;
                    log.OperationCancelled = false;
                }
                // The same elapsed list is saved again. Grant rows were already saved above, so
                // this save writes the revoke outcomes.
                SaveDataDisableSyncTriger(elapsedLogs);
                #endregion

            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Loads the member and its fingerprint templates with one batched stored-procedure call,
        /// then uploads them through the Member overload.
        /// </summary>
        public async Task UploadNewUserToServer(string customer_code, bool disabled, string userGroupID,
                                                DateTime activeStartDate, DateTime activeEndDate)
        {
            try
            {

                List<CommandParameter> paramList = new List<CommandParameter>();
                DLMember dLMember = new DLMember();
                DLFingerPrint dLFingerPrint = new DLFingerPrint();

                // Single quotes in the code are doubled because the code is pasted into the SQL
                // condition text. With no wildcard in the code, LIKE behaves as an exact match.
                paramList.Add(dLMember.sp_Member_GetList(Store_Code: LoginEmployee.Instance.Store_CODE, conditions: $" AND A.Member_CODE LIKE '{customer_code?.Replace("'", "''")}' ", orderby: string.Empty));
                paramList.Add(dLFingerPrint.sp_FingerPrint_GetWithNoImages(Member_Code: customer_code, Template_Type: "%"));

                CDataLayerBase cDataLayerBase = new CDataLayerBase();
                // Both procedures run in one round trip, and each result is matched back by
                // CommandText below.
                cDataLayerBase.GetDataSetProc(ref paramList);

                CommandParameter dataParam_Member = paramList.Find(p => p.CommandText == "sp_PB_Member_GetList");
                // First throws when no member matches the code. UploadNewUserToServer then fails
                // and the grant log counts a failure.
                Member member = ((List<Member>)dLMember.FillData(dataParam_Member)).First();

                CommandParameter dataParam_FingerPrint = paramList.Find(p => p.CommandText == "sp_PB_FingerPrint_GetWithNoImages");
                List<FingerPrint> fplist = (List<FingerPrint>)dLFingerPrint.FillData(dataParam_FingerPrint);
                // Attaches the loaded templates to member.FingerPrintList, which the upload
                // overload reads.
                dLFingerPrint.Merge(member, fplist);


                await UploadNewUserToServer(member,
                                            disabled: disabled,
                                            userGroupID: userGroupID,
                                            activeStartDate: activeStartDate,
                                            activeEndDate: activeEndDate);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Builds the BioStar user payload as a dynamic object, so optional fields are only present
        /// when their option is on. It posts the payload and treats any reply other than a
        /// "success" message as an error.
        /// </summary>
        public async Task UploadNewUserToServer(Member member, bool disabled, string userGroupID,
                                                DateTime activeStartDate, DateTime activeEndDate)
        {
            try
            {
                dynamic newUser = new System.Dynamic.ExpandoObject();
                newUser.user_id = member.Customer_CODE;
                newUser.user_group_id = new { id = userGroupID };
                newUser.disabled = disabled;
                newUser.start_datetime = activeStartDate;
                newUser.expiry_datetime = activeEndDate;
                if (LoginBioStarServer.CustomersSyncOptions.ChkName)
                {
                    // Configured characters are replaced first, then the name is cut to 45
                    // characters. Example: a 50-character name is sent as its first 45 characters;
                    // a null name stays null.
                    string name = ReplacingC.ReplaceCharacters(member.Name, LoginBioStarServer.CustomersSyncOptions.ReplacingNameChars);
                    newUser.name = name?.Length > 45 ? name?.Substring(0, 45) : name;
                }
                if (LoginBioStarServer.CustomersSyncOptions.ChkPhone)
                    newUser.phone = ReplacingC.ReplaceCharacters(member.Phone, LoginBioStarServer.CustomersSyncOptions.ReplacingPhoneChars);
                // Every stored template is sent with overwrite on. A member with no fingerprints
                // sends an empty array.
                newUser.fingerprint_templates = member.FingerPrintList.Select(f => new { template0 = f.template0, template1 = f.template1, existingUser = false, useOverwrite = true }).ToArray();


                var result = await LoginBioStarServer.Instance.API.PostAsync<BS_ResponseBase>("api/users", new { User = newUser });
                // The check ignores case, and a null result or message also counts as failure and
                // throws.
                if (result?.Response?.Message?.ToLower() != "success")
                    throw new Exception("Unknown error happend while Uploading user to the server");
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Reads the user's current groups, appends only IDs it does not have yet, then PUTs the
        /// full merged list. Duplicates in AGs_IDs are skipped by the Any check, and an empty list
        /// still sends a PUT with the existing groups.
        /// </summary>
        public async Task AddAccessGroupsToUser(string customer_code, List<String> AGs_IDs)
        {
            try
            {
                var user = await LoginBioStarServer.Instance.API.GetSingleUserAsync(customer_code);

                foreach (var ag_id in AGs_IDs)
                    if (!user.access_groups.Any(ag => ag.id == ag_id))
                        user.access_groups.Add(new BS_AccessGroup() { id = ag_id });

                var obj = new { access_groups = user.access_groups.Select(I => new { id = I.id }).ToArray() };

                var result = await LoginBioStarServer.Instance.API.PutAsync<BS_ResponseBase>("api/users/" + user.user_id, new { User = obj });
                if (result?.Response?.Message?.ToLower() != "success")
                    throw new Exception("Unknown error happend while Updating");

            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// Removes only groups the user currently holds. Example: the user has {1,2,3} and {2,9} is
        /// asked. The method returns [2] and PUTs {1,3}. When nothing matches, no request is sent
        /// and an empty list is returned.
        /// </summary>
        public async Task<List<string>> RevokeAccessGroups(string customer_code, List<string> AGs_IDs)
        {
            try
            {
                var user = await LoginBioStarServer.Instance.API.GetSingleUserAsync(customer_code);
                var revokedAGs = new List<string>();
                foreach (var ag in user.access_groups)
                    if (AGs_IDs.Contains(ag.id)) revokedAGs.Add(ag.id);

                if (revokedAGs.Count > 0)
                {
                    var obj = new
                    {
                        access_groups = user.access_groups
                       .Where(AG => !revokedAGs.Contains(AG.id))
                       .Select(I => new { id = I.id })
                       .ToArray()
                    };

                    var result = await LoginBioStarServer.Instance.API.PutAsync<BS_ResponseBase>("api/users/" + user.user_id, new { User = obj });
                    if (result?.Response?.Message?.ToLower() != "success")
                        throw new Exception("Unknown error happend while Updating");
                }

                return revokedAGs;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Given a revoke log, returns the groups from its AGs_IDs_ToBeEffacted that no other
        /// active grant still covers at the revoke date. A grant counts as covering when its period
        /// spans that date and none of its own pauses hold it at that moment. Example: a revoke
        /// dated day 10 for {A,B}, and another grant from day 5 to day 40 effecting {A} with no
        /// pauses. A is kept, so the method returns [B].
        /// </summary>
        private List<string> FinNonConflictedAccessGroupsToRevoke(BioStarAccess logToBeRevocked, List<BioStarAccess> customerLogs)
        //this function look for  conflict AGs between  (Multiple Logs : The log that we will revoke + others customer logs ) 
        // logs will be conflicted only if t times interval times are overlaping  , because we may grant the same AG to the user more than one , @[conflicted_AGsIDs]
        // and porbobly revoke one of it only 
        // example  grant the "dynamic subscription" 1 month , and the revoke removed the subscription after 10 days so the user will lose the access after 10 days even that his subscription is 1 month 
        // to avoid that we will not remove the conflicted AGs ids , and that happen only when the intervals times are overlaping 
        {
            try
            {
                var AGs_IDs_ToBeRevoked = new List<string>();

                // Candidates are successful, non-returned sale grants of this customer that share
                // at least one group with the revoke. The revoke's own parent grant is excluded.
                var nonReturnedOldLogs = customerLogs.Where(L =>
                   L.OperationSuccess &&
                   L.OperationType == "0" &&
                   L.TransactionType == "0" &&
                   L.ID != logToBeRevocked.ParentLogID &&
                    ConvertUtil.Instance.ToDecimal(L.ReturnQuantity) == 0 &&
                   L.AGs_IDs_Effacted.Intersect(logToBeRevocked.AGs_IDs_ToBeEffacted).Any()
                   );

                // The revoking log's grant date comes from its parent grant. Its revoke date is
                // its own schedule date.
                logToBeRevocked.GrantAccessDate = DateUtil.Instance.ToDateTime(customerLogs.FirstOrDefault(L =>
                   L.ID == logToBeRevocked.ParentLogID && L.OperationType == "0" && L.TransactionType == "0"
                   )?.OperationScheduledDate);
                logToBeRevocked.RevokeDate = DateUtil.Instance.ToDateTime(logToBeRevocked.OperationScheduledDate);

                // Each candidate's period runs from its own schedule date to the schedule date of
                // its child revoke log. These dates are set on the shared objects, so the later
                // filters see them.
                foreach (var log in nonReturnedOldLogs)
                {
                    log.GrantAccessDate = DateUtil.Instance.ToDateTime(log.OperationScheduledDate);
                    log.RevokeDate = DateUtil.Instance.ToDateTime(
                     customerLogs.FirstOrDefault(L => L.ParentLogID == log.ID && L.OperationType == "1" && L.TransactionType == "0"
                     )?.OperationScheduledDate);
                }

                #region Exclude conflicated Effacted AGs
                //no time Overlapping , no effect to allow the user receiving this AG from the previous log and revoking it later when the current log sales was reveked
                //so we will exclude it from the conflictedLogs
                nonReturnedOldLogs = nonReturnedOldLogs.Where(L => L.RevokeDate > logToBeRevocked.RevokeDate && L.GrantAccessDate < logToBeRevocked.RevokeDate);



                //Times overlapped , we have to check if any pause was overlapping this times , if not then exclude the log , because we have to revoke the aceess and nothing could effect it
                var pausesLogs = new List<BioStarAccess>();
                // By this point a candidate stays only when it is revoked later than this log and
                // granted before it. Example: with a revoke at day 10, a grant from day 5 to day
                // 40 stays, but one from day 12 to day 40 is dropped.
                List<BioStarAccess> nonReturnedOldLogs_WithInTimesPauserd;
                foreach (var log in nonReturnedOldLogs)
                {
                    // Only revoke-type pause logs of each candidate are collected, excluding the
                    // pause this revoke belongs to, so a pause is not treated as conflicting with
                    // itself.
                    foreach (var pauseLog in customerLogs.Where(L =>
                    !string.IsNullOrEmpty(L.Pause_Code) && L.Pause_Code != logToBeRevocked.Pause_Code && L.ParentLogID == log.ID && L.OperationType == "1"
                    ))
                    {
                        // For a pause, RevokeDate is when access is cut (the pause start), and
                        // GrantAccessDate is the schedule of the grant log with the same
                        // Pause_Code (the pause end).
                        pauseLog.RevokeDate = DateUtil.Instance.ToDateTime(pauseLog.OperationScheduledDate);
                        pauseLog.GrantAccessDate = DateUtil.Instance.ToDateTime(customerLogs.FirstOrDefault(L => L.Pause_Code == pauseLog.Pause_Code && L.OperationType == "0")?.OperationScheduledDate);
                        pausesLogs.Add(pauseLog);
                    }
                }

                // A grant is dropped from the conflict set when any of its pauses strictly
                // contains this revoke date. With no pauses at all the grant stays and
                // keeps its groups. Note the strict comparisons: a revoke exactly on a pause
                // boundary counts as outside the pause.
                nonReturnedOldLogs = nonReturnedOldLogs.Where(L =>
                         !pausesLogs.Any(p => 
                             p.ParentLogID == L.ID &&
                             // check if revoke date was inside the pause times
                                (logToBeRevocked.RevokeDate > p.RevokeDate  && logToBeRevocked.RevokeDate < p.GrantAccessDate )
                         )
                         );
                
                // Materialised here so the group loop below does not rerun the chained filters for
                // every group ID.
                nonReturnedOldLogs_WithInTimesPauserd = nonReturnedOldLogs.ToList();
                #endregion

                //lookig on all Ags before sales , if found any AG that effected by other logs then we should keep it for the user
                foreach (var ag_id in logToBeRevocked.AGs_IDs_ToBeEffacted)
                    if (!nonReturnedOldLogs_WithInTimesPauserd.Any(L => L.AGs_IDs_Effacted.Contains(ag_id)))
                        AGs_IDs_ToBeRevoked.Add(ag_id);

                // Order follows the revoke log's own group list. If every group is still covered
                // by another grant, the list is empty.
                return AGs_IDs_ToBeRevoked;
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// Works out a customer's latest scheduled revoke date across successful, non-returned sale
        /// grants, or returns now when there are none.
        /// </summary>
        private DateTime GetEndActiveDateForUser(string customer_code, string processingLog)
        {
            try
            {
                DateTime theNewCustomerEndDate;

                var customerLogs = m_DLBioStarAccess.GetCustomerLogs(customer_code);

                var non_Returned_Off_Sub = customerLogs.Where(L =>
                    L.OperationSuccess &&
                    L.OperationType == "0" &&
                    L.TransactionType == "0" &&
                    ConvertUtil.Instance.ToDecimal(L.ReturnQuantity) == 0);

                foreach (var log in non_Returned_Off_Sub)
                    log.RevokeDate = DateUtil.Instance.ToDateTime(customerLogs.FirstOrDefault(L => L.ParentLogID == log.ID && L.OperationType == "1" && L.TransactionType == "0")?.OperationScheduledDate);

                // Max runs the Where again over the same objects, so the RevokeDate values set in
                // the loop above are the ones compared.
                if (non_Returned_Off_Sub.Count() > 0)
                    theNewCustomerEndDate = non_Returned_Off_Sub.Max(L => L.RevokeDate);
                else
                    theNewCustomerEndDate = DateTime.Now;

                return theNewCustomerEndDate;

            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Backfills logs for older sales and pauses that have no logs yet. Table 0 holds
        /// subscriptions and table 1 holds pauses. Both tables must be present, because table 1 is
        /// read even when table 0 has rows.
        /// </summary>
        public void SyncOldSales()
        {
            try
            {
                var nonSyncedOldData = m_DLBioStarAccess.GetOldSalesAndPausesThatWasNotSyncedDS();
                // Returns without saving when both tables are empty.
                if (nonSyncedOldData.Tables[0].Rows.Count == 0 && nonSyncedOldData.Tables[1].Rows.Count == 0) return;

                var logsList = new List<BioStarAccess>();

                //Old Subscriptions

                foreach (DataRow row in nonSyncedOldData.Tables[0].Rows)
                {
                    // Old subscriptions get a grant/revoke pair dated at their start and end, as
                    // live sales do.
                    logsList.Add(NewItem_OldSub(row, operationType: "0"));//grant
                    logsList.Add(NewItem_OldSub(row, operationType: "1"));//revoke
                }

                foreach (DataRow row in nonSyncedOldData.Tables[1].Rows)
                {
                    // Pauses are added revoke first, then grant, the same order as
                    // InsertAfterPause.
                    logsList.Add(NewItem_Old_Pause(row, "1"));//revoke
                    logsList.Add(NewItem_Old_Pause(row, "0"));//grant
                }


                // Everything is saved in one call, so an exception while building any row leaves
                // none of this batch written.
                SaveData(logsList);


            }
            catch
            {
                throw;
            }
        }

    }
}
