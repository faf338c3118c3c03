using System;
using System.Collections.Generic;
using System.Data;
using Retail.DataAccess;
using Retail.Object;
using Retail.Util;

namespace Retail.DataLayer
{
    /// <summary>
    /// The BioStar access log (PB_BioStarAccess). Saving a log marks the table changed (base code
    /// A0217 Field4) so the service's refresh daemon syncs it, unless the sync trigger is off.
    /// </summary>
    public class DLBioStarAccess : DLBase<BioStarAccess>
    {
        public DLBioStarAccess(IAccessLayer accessLayer) : base(accessLayer)
        {
        }

        public object GetData()
        {
            return GetViewData("%", "%", "%", "%", "%", "%", "%", "%", "%", "%", "%", "", "", "", "");
        }

        /// <summary>The logs matching the patterns (% for any) and the creation/schedule date ranges ("" for open).</summary>
        public List<BioStarAccess> GetViewData(string Customer_Code, string BillNumber, string Store_Code, string POS_Code, string Item_Code, string OperationType, string TransactionType, string GenerationType, string OperationFinished, string OperationSuccess, string OperationCancelled, string CreationDate_B1, string CreationDate_B2, string ScheduledDate_B1, string ScheduledDate_B2)
        {
            CommandParameter cm = new CommandParameter("sp_PB_BioStarAccess_GetView");
            cm.AddParameter("@Customer_Code", Customer_Code);
            cm.AddParameter("@BillNumber", BillNumber);
            cm.AddParameter("@Store_Code", Store_Code);
            cm.AddParameter("@POS_Code", POS_Code);
            cm.AddParameter("@Item_Code", Item_Code);
            cm.AddParameter("@OperationType", OperationType);
            cm.AddParameter("@TransactionType", TransactionType);
            cm.AddParameter("@GenerationType", GenerationType);
            cm.AddParameter("@OperationFinished", OperationFinished);
            cm.AddParameter("@OperationSuccess", OperationSuccess);
            cm.AddParameter("@OperationCancelled", OperationCancelled);
            cm.AddParameter("@CreationDate_B1", CreationDate_B1);
            cm.AddParameter("@CreationDate_B2", CreationDate_B2);
            cm.AddParameter("@ScheduledDate_B1", ScheduledDate_B1);
            cm.AddParameter("@ScheduledDate_B2", ScheduledDate_B2);
            return GetList(cm);
        }

        /// <summary>Saves one log or a list of logs in one transaction.</summary>
        public void SaveData(object obj)
        {
            SaveBatch<BioStarAccess>(obj, log =>
            {
                CommandParameter cm = new CommandParameter(log.RowState == E_RowState.Added ? "sp_PB_BioStarAccess_Insert" : "sp_PB_BioStarAccess_Update");
                if (log.RowState == E_RowState.Added)
                {
                    cm.AddParameter("@Store_CODE", log.Store_CODE);
                    cm.AddParameter("@POS_CODE", log.POS_CODE);
                    cm.AddParameter("@HDATE", log.HDATE);
                    cm.AddParameter("@BillType", log.BillType);
                    cm.AddParameter("@HNO", log.HNO);
                    cm.AddParameter("@SNO", log.SNO);
                    cm.AddParameter("@Item_Code", log.Item_Code);
                    cm.AddParameter("@Customer_Code", log.Customer_Code);
                    cm.AddParameter("@BillNumber", log.BillNumber);
                    cm.AddParameter("@Pause_Code", log.Pause_Code);
                    cm.AddParameter("@GenerationType", log.GenerationType);
                    cm.AddParameter("@OperationType", log.OperationType);
                    cm.AddParameter("@TransactionType", log.TransactionType);
                    cm.AddParameter("@AccessGroupsIDs_SeparatedComa_ToBeEffacted", log.AccessGroupsIDs_SeparatedComa_ToBeEffacted);
                    cm.AddParameter("@OperationScheduledDate", log.OperationScheduledDate);
                }
                else if (log.RowState == E_RowState.Modified)
                {
                    cm.AddParameter("@ID", log.ID);
                    cm.AddParameter("@Effacted_AccessGroupsIDs_SeparatedComa", log.Effacted_AccessGroupsIDs_SeparatedComa);
                    cm.AddParameter("@OperationFinished", log.OperationFinished);
                    cm.AddParameter("@OperationSuccess", log.OperationSuccess);
                    cm.AddParameter("@OperationCancelled", log.OperationCancelled);
                    cm.AddParameter("@FaileCounter", log.FaileCounter);
                    cm.AddParameter("@LastFaileDate", log.LastFaileDate);
                    cm.AddParameter("@LastErrorMessage", log.LastErrorMessage);
                    cm.AddParameter("@OtherNotes", log.OtherNotes);
                }
                else
                {
                    return null;
                }
                return cm;
            });
        }

        /// <summary>Table 0: the subscription lines of a bill with the access groups their items give.</summary>
        public DataSet GetBefforSaveSalesDATA(string billNumber)
        {
            CommandParameter cm = new CommandParameter("sp_PB_BioStarAccess_GetBeforeSaveSales");
            cm.AddParameter("@BillNumber", billNumber);
            return GetDataSetProc(ref cm);
        }

        /// <summary>The sale logs already written for a bill line (their access groups).</summary>
        public DataTable GetAccessGroupsBefforSavePauseLogs(string billNumber, int sno)
        {
            CommandParameter cm = new CommandParameter("sp_PB_BioStarAccess_GetBeforeSavePause");
            cm.AddParameter("@BillNumber", billNumber);
            cm.AddParameter("@SNO", sno);
            return GetDataTableProc(cm);
        }

        /// <summary>The unfinished logs whose time has come, leaving those that failed after lastFaileBefore for a later try.</summary>
        public List<BioStarAccess> GetElapsedLogs(DateTime lastFaileBefore)
        {
            CommandParameter cm = new CommandParameter("sp_PB_BioStarAccess_GetElapsed");
            cm.AddParameter("@LastFaileBefore", DateUtil.Instance.GetFormatString(lastFaileBefore, DateUtil.DateTimeFormat.DateTimeFormat1));
            return GetList(cm);
        }

        /// <summary>Every log of a customer, with the returned quantity of its bill line.</summary>
        public List<BioStarAccess> GetCustomerLogs(string customer_Code)
        {
            CommandParameter cm = new CommandParameter("sp_PB_BioStarAccess_GetCustomerLogs");
            cm.AddParameter("@Customer_Code", customer_Code);
            return GetList(cm);
        }

        /// <summary>Table 0: subscriptions sold before the sync began; table 1: their pauses.</summary>
        public DataSet GetOldSalesAndPausesThatWasNotSyncedDS()
        {
            CommandParameter cm = new CommandParameter("sp_PB_BioStarAccess_GetOldNotSynced");
            return GetDataSetProc(ref cm);
        }

        public void DisableSyncTriger()
        {
            SetSyncTrigger("PB_BioStarAccess", false);
        }

        public void EnableSyncTriger()
        {
            SetSyncTrigger("PB_BioStarAccess", true);
        }

        internal void SetSyncTrigger(string tableName, bool enabled)
        {
            CommandParameter cm = new CommandParameter("sp_PB_SyncTrigger_Set");
            cm.AddParameter("@TableName", tableName);
            cm.AddParameter("@Enabled", enabled);
            AccessLayer.ExecProc(ref cm);
        }
    }

    /// <summary>
    /// The BioStar user sync queue (PB_BioStarUserSync). Saving marks the table changed (base
    /// code A0217 Field5) unless the sync trigger is off.
    /// </summary>
    public class DLBioStarUserSync : DLBase<BioStarUserSync>
    {
        public DLBioStarUserSync(IAccessLayer accessLayer) : base(accessLayer)
        {
        }

        public object GetData()
        {
            return GetViewData("%", "%", "%", "%", "%", "", "");
        }

        public List<BioStarUserSync> GetViewData(string Customer_Code, string GenerationType, string OperationFinished, string OperationSuccess, string OperationCancelled, string CreationDate_B1, string CreationDate_B2)
        {
            CommandParameter cm = new CommandParameter("sp_PB_BioStarUserSync_GetView");
            cm.AddParameter("@Customer_Code", Customer_Code);
            cm.AddParameter("@GenerationType", GenerationType);
            cm.AddParameter("@OperationFinished", OperationFinished);
            cm.AddParameter("@OperationSuccess", OperationSuccess);
            cm.AddParameter("@OperationCancelled", OperationCancelled);
            cm.AddParameter("@CreationDate_B1", CreationDate_B1);
            cm.AddParameter("@CreationDate_B2", CreationDate_B2);
            return GetList(cm);
        }

        public void SaveData(object obj)
        {
            SaveBatch<BioStarUserSync>(obj, log =>
            {
                CommandParameter cm;
                if (log.RowState == E_RowState.Added)
                {
                    cm = new CommandParameter("sp_PB_BioStarUserSync_Insert");
                    cm.AddParameter("@Customer_Code", log.Customer_Code);
                    cm.AddParameter("@GenerationType", log.GenerationType);
                }
                else if (log.RowState == E_RowState.Modified)
                {
                    cm = new CommandParameter("sp_PB_BioStarUserSync_Update");
                    cm.AddParameter("@ID", log.ID);
                    cm.AddParameter("@OperationFinished", log.OperationFinished);
                    cm.AddParameter("@OperationSuccess", log.OperationSuccess);
                    cm.AddParameter("@OperationCancelled", log.OperationCancelled);
                    cm.AddParameter("@FaileCounter", log.FaileCounter);
                    cm.AddParameter("@LastFaileDate", log.LastFaileDate);
                    cm.AddParameter("@LastErrorMessage", log.LastErrorMessage);
                    cm.AddParameter("@OtherNotes", log.OtherNotes);
                }
                else
                {
                    return null;
                }
                return cm;
            });
        }

        /// <summary>The queued users not yet finished.</summary>
        public List<BioStarUserSync> GetElapsedLogs()
        {
            return GetList(new CommandParameter("sp_PB_BioStarUserSync_GetElapsed"));
        }

        /// <summary>Queues the members not queued before (only those with fingerprints when asked), at most top.</summary>
        public void InsertOldUsers(bool withFingerPrintOnly, int top)
        {
            CommandParameter cm = new CommandParameter("sp_PB_BioStarUserSync_InsertOldUsers");
            cm.AddParameter("@WithFingerPrintOnly", withFingerPrintOnly);
            cm.AddParameter("@Top", top);
            AccessLayer.ExecProc(ref cm);
        }

        public void DisableSyncTriger()
        {
            new DLBioStarAccess(AccessLayer).SetSyncTrigger("PB_BioStarUserSync", false);
        }

        public void EnableSyncTriger()
        {
            new DLBioStarAccess(AccessLayer).SetSyncTrigger("PB_BioStarUserSync", true);
        }
    }

    /// <summary>Members (PB_Member).</summary>
    public class DLMember : DLBase<Member>
    {
        /// <summary>The command listing a store's members, with SQL conditions and order given as text.</summary>
        public CommandParameter sp_Member_GetList(string Store_Code, string conditions, string orderby)
        {
            CommandParameter cm = new CommandParameter("sp_PB_Member_GetList");
            cm.AddParameter("@Store_Code", Store_Code);
            cm.AddParameter("@Conditions", conditions);
            cm.AddParameter("@OrderBy", orderby);
            return cm;
        }

        /// <summary>Every member, compact (E_ProcType.C: MemberCompact rows) or in full; hidden ones too when isAll.</summary>
        public object GetData(E_ProcType procType, bool isAll)
        {
            CommandParameter cm = NewCommand("sp_PB_Member_Get", "@ProcType", procType.ToString(), "@Member_CODE", "%", "@IsAll", isAll);
            if (procType == E_ProcType.C)
            {
                return FillList<MemberCompact>(GetDataTableProc(cm));
            }
            return GetList(cm);
        }

        /// <summary>One member in full; null when there is none.</summary>
        public object GetData(E_ProcType procType, string memberCode)
        {
            List<Member> list = GetList("sp_PB_Member_Get", "@ProcType", procType.ToString(), "@Member_CODE", memberCode, "@IsAll", true);
            return list.Count > 0 ? list[0] : null;
        }

        /// <summary>The members whose code, name or phone holds the text.</summary>
        public object GetData(string searchText)
        {
            return GetData("%", searchText);
        }

        /// <summary>The members whose field named by searchWhere (% for code, name or phone) holds the text.</summary>
        public object GetData(string searchWhere, string searchText)
        {
            return GetList("sp_PB_Member_Search", "@SearchWhere", searchWhere, "@SearchText", searchText);
        }

        /// <summary>Saves the member by its RowState; gives the member back.</summary>
        public object SaveData(Member member)
        {
            SaveEntities(member, "Member");
            return member;
        }

        /// <summary>The command reading a member as a store's till sees it.</summary>
        public CommandParameter sp_Member_GetNew(string storeCode, string memberCode)
        {
            return NewCommand("sp_PB_Member_GetNew", "@Store_CODE", storeCode, "@Member_CODE", memberCode);
        }

        /// <summary>Whether a member has the ID number already.</summary>
        public bool CheckDuplicateIDNO(string idno)
        {
            return GetDataTableProc(NewCommand("sp_PB_Member_CheckDuplicateIDNO", "@IDNO", idno)).Rows.Count > 0;
        }

        /// <summary>Whether a member other than the one of the code has the phone number already.</summary>
        public bool CheckDuplicatePhone(string phone, string memberCode)
        {
            return GetDataTableProc(NewCommand("sp_PB_Member_CheckDuplicatePhone", "@Phone", phone, "@Member_CODE", memberCode)).Rows.Count > 0;
        }

        /// <summary>The members a run sp_Member_GetList read.</summary>
        public object FillData(CommandParameter commandParameter)
        {
            return FillData(commandParameter.DataSet.Tables[0]);
        }
    }

    /// <summary>Members' fingerprints (PB_FingerPrint).</summary>
    public class DLFingerPrint : DLBase<FingerPrint>
    {
        /// <summary>The command reading a member's fingerprint templates without their images.</summary>
        public CommandParameter sp_FingerPrint_GetWithNoImages(string Member_Code, string Template_Type)
        {
            CommandParameter cm = new CommandParameter("sp_PB_FingerPrint_GetWithNoImages");
            cm.AddParameter("@Member_Code", Member_Code);
            cm.AddParameter("@Template_Type", Template_Type);
            return cm;
        }

        public object FillData(CommandParameter commandParameter)
        {
            return FillData(commandParameter.DataSet.Tables[0]);
        }

        public void Merge(Member member, List<FingerPrint> fingerPrintList)
        {
            member.FingerPrintList.AddRange(fingerPrintList.FindAll(p => p.Member_CODE == member.Customer_CODE));
        }
    }
}
