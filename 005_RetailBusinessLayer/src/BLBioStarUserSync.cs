/*
 * Manages the queue of BioStar user sync records and pushes elapsed ones to the BioStar server.
 * Reads and writes go through DLBioStarUserSync, and every save made by the sync code disables the
 * sync trigger first and re-enables it in a finally block. SyncBioStarUserSync loads the elapsed
 * records, checks the login once and downloads the server's user list once. It then decides for
 * each record whether to cancel it, count a failure, create the user or update it, saving each
 * record as soon as its outcome is known. SyncOldCustomers bulk-inserts existing customers into
 * the queue under the same trigger guard.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Retail.DataAccess;
using Retail.DataLayer;
using Retail.Object;

namespace Retail.BusinessLayer
{
    public class BLBioStarUserSync : IBizLayer
    {
        private IAccessLayer m_IAccessLayer;
        private DLBioStarUserSync m_DLBioStarUserSync;

        public BLBioStarUserSync(IAccessLayer iaccesslayer)
        {
            try
            {
                m_IAccessLayer = iaccesslayer;
                m_DLBioStarUserSync = new DLBioStarUserSync(iaccesslayer);
            }
            catch (Exception ex) { throw; }
        }

        public object GetData()
        {
            try
            {
                return m_DLBioStarUserSync.GetData();
            }
            catch (Exception ex) { throw; }
        }
        /// <summary>
        /// Filters are passed to the data layer unchanged, all as strings, including the two
        /// creation-date bounds.
        /// </summary>
        public List<BioStarUserSync> GetViewData(string Customer_Code, string GenerationType, string OperationFinished, string OperationSuccess, string OperationCancelled, string CreationDate_B1, string CreationDate_B2)
        {
            try
            {
                return m_DLBioStarUserSync.GetViewData(Customer_Code, GenerationType, OperationFinished, OperationSuccess, OperationCancelled, CreationDate_B1, CreationDate_B2);
            }
            catch (Exception ex) { throw; }
        }
        public void SaveData(object obj)
        {
            try
            {
                m_DLBioStarUserSync.SaveData(obj);
            }
            catch (Exception ex) { throw; }
        }
        /// <summary>
        /// The whole list is written in one data-layer call, and the trigger is re-enabled in
        /// finally even when that save throws.
        /// </summary>
        public void SaveDataDisableSyncTriger(List<BioStarUserSync> obj)
        {
            try
            {
                DisableSyncTriger();
                m_DLBioStarUserSync.SaveData(obj);
            }
            catch (Exception ex) { throw; }
            finally { EnableSyncTriger(); }
        }
        /// <summary>
        /// Every per-record save in the sync loop goes through here, so each record costs one
        /// disable, save and enable cycle.
        /// </summary>
        public void SaveDataDisableSyncTriger(BioStarUserSync obj)
        {
            SaveDataDisableSyncTriger(new List<BioStarUserSync> { obj });
        }

        public object NewItem()
        {
            try
            {
                BioStarUserSync value = new BioStarUserSync();
                // Flagged New here, whereas SyncBioStarUserSync flags the records it loads as
                // Modified before saving them.
                value.RowState = E_RowState.New;
                return value;
            }
            catch (Exception Ex) { throw; }
        }

        public void DisableSyncTriger()
        {
            m_DLBioStarUserSync.DisableSyncTriger();
        }
        public void EnableSyncTriger()
        {
            m_DLBioStarUserSync.EnableSyncTriger();
        }



        public async Task SyncBioStarUserSync()
        {
            try
            {
                #region Preperation
                // When syncing is switched off, nothing is read or sent.
                if (!LoginBioStarServer.CustomersSyncOptions.IsActive)
                    return;

                // Example: InsertAndUpdate sets both flags, Insert sets only doInsert and Update
                // only doUpdate; any other option leaves both false, so every record that reaches
                // the existence checks below is cancelled.
                bool doInsert = LoginBioStarServer.CustomersSyncOptions.CustomerSyncOptions == E_CustomerSyncOptions.Insert || LoginBioStarServer.CustomersSyncOptions.CustomerSyncOptions == E_CustomerSyncOptions.InsertAndUpdate;
                bool doUpdate = LoginBioStarServer.CustomersSyncOptions.CustomerSyncOptions == E_CustomerSyncOptions.InsertAndUpdate || LoginBioStarServer.CustomersSyncOptions.CustomerSyncOptions == E_CustomerSyncOptions.Update;


                List<BioStarUserSync> elapsedLogs = m_DLBioStarUserSync.GetElapsedLogs();

                // Returning here before the login check means the server is contacted only when
                // there are records to process.
                if (elapsedLogs.Count() == 0)
                    return;

                #region Get Users and Login

                string latestErrorMessage = null;
                bool LogedIn = false;
                try
                {
                    // Login problems are not thrown; they are recorded once in latestErrorMessage
                    // and charged to every record in the loop.
                    LogedIn = await LoginBioStarServer.Instance.API.CheckConnection();
                }
                catch (Exception Ex)
                {
                    latestErrorMessage = "Failed to Login: " + Ex.Message +" , Trace: "+ Ex.StackTrace;
                }
                // A false result without an exception still needs a message, because the loop
                // tests only latestErrorMessage to detect a failed login.
                if (!LogedIn && latestErrorMessage == null)
                    latestErrorMessage = "Failed to Login: connection check returned false";

                List<VelveTro.BioStar.DTOs.BS_User> bS_Users = new List<VelveTro.BioStar.DTOs.BS_User>();
                if (LogedIn)
                {
                    try
                    {

                        // The user list is fetched in one call with a very large Limit, so the
                        // existence checks below are local lookups; a failure here also sets
                        // latestErrorMessage and makes every record count as a failed attempt.
                        var getAllUsersResponse = await LoginBioStarServer.Instance.API.GetAllUsersAsync(new VelveTro.BioStar.DTOs.RequestResponse.ListAllUsersV2Request() { Limit = 10000000 });
                        bS_Users = getAllUsersResponse.UserCollection.Rows;
                    }
                    catch (Exception Ex)
                    {
                        latestErrorMessage = Ex.Message;
                    }
                }



                #endregion

                #endregion

                #region Iterate
                foreach (var log in elapsedLogs)
                {
                    log.RowState = E_RowState.Modified;

                    #region Check Failed counter
                    // This check comes before the login check, so records at the limit are closed
                    // as cancelled even when the server is unreachable.
                    if (log.FaileCounter >= LoginBioStarServer.CustomersSyncOptions.MaxFaileCount)
                    {
                        log.OperationSuccess = false;
                        log.OperationFinished = log.OperationCancelled = true;
                        log.OtherNotes += "Max Faile Count Reached /";
                        SaveDataDisableSyncTriger(log);
                        continue;
                    }
                    #endregion

                    #region Check Login Status
                    if (latestErrorMessage != null)
                    {
                        log.LastErrorMessage = latestErrorMessage;
                        // A login or user-list failure increments FaileCounter and stamps
                        // LastFaileDate; once FaileCounter reaches MaxFaileCount, the check above
                        // cancels the record on a later run.
                        log.FaileCounter++;
                        log.LastFaileDate = Util.DateUtil.Instance.GetFormatString(DateTime.Now,Util.DateUtil.DateTimeFormat.DataBaseDate);
                        SaveDataDisableSyncTriger(log);
                        continue;
                    }
                    #endregion

                    #region Check Create/Update
                    // A record matches a server user when user_id equals Customer_Code. These
                    // option-based cancellations finish the record without changing FaileCounter
                    // or OperationSuccess.
                    if (!bS_Users.Any(x => x.user_id == log.Customer_Code) && !doInsert)
                    {
                        log.LastErrorMessage = "User dose not exist - and option create user is disabeld";
                        log.OperationFinished = log.OperationCancelled = true;
                        SaveDataDisableSyncTriger(log);
                        continue;
                    }
                    if (bS_Users.Any(x => x.user_id == log.Customer_Code) && !doUpdate)
                    {
                        log.LastErrorMessage = "User already exist - and option update user is disabeld";
                        log.OperationFinished = log.OperationCancelled = true;
                        SaveDataDisableSyncTriger(log);
                        continue;
                    }
                    #endregion

                    #region Create/Update User
                    try
                    {
                        if (!bS_Users.Any(x => x.user_id == log.Customer_Code))
                        {
                            // A false return is turned into an exception, so create and update
                            // failures share the catch path below.
                            if (!await LoginBioStarServer.Instance.CreateUser(log))
                                throw new Exception("Unknown error happend while Uploading new user to the server");
                        }
                        else
                        {
                            if (!await LoginBioStarServer.Instance.UpdateUserDetails_AppendLists(log))
                                throw new Exception("Unknown error happend while updating user data on server");
                        }
                    }
                    catch (Exception Ex)
                    {
                        // This path increments FaileCounter and leaves OperationFinished and
                        // OperationCancelled as they were.
                        log.LastErrorMessage = "Failed to Create/Updae user: " + Ex.Message;
                        log.FaileCounter++;
                        SaveDataDisableSyncTriger(log);
                        continue;
                    }


                    #endregion

                    // Reached only when the create or update call returned true.
                    log.OperationSuccess = log.OperationFinished = true;
                    log.OperationCancelled = false;
                    SaveDataDisableSyncTriger(log);

                }
                #endregion
            }
            catch (Exception ex) { throw; }
        }

        public void SyncOldCustomers()
        {
            try
            {
                // The trigger stays disabled for the entire bulk insert and is restored in finally
                // even if the insert throws.
                DisableSyncTriger();

                // The UploadCustomersWithFingerPrintOnly option and the number 100000 are passed
                // to the data layer unchanged.
                m_DLBioStarUserSync.InsertOldUsers(LoginBioStarServer.CustomersSyncOptions.UploadCustomersWithFingerPrintOnly, 100000);
            }
            catch (Exception ex) { throw; }
            finally { EnableSyncTriger(); }
        }



    }
}
