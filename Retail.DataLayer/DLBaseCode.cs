/*
 * Reads the base-code groups (BASH) and hangs their fields (BASF) and codes (BASD) under each
 * group by BASH_CODE, and saves each kind by its RowState. The group read pulls the child lists
 * through new DLBASF and DLBASD objects that share its AccessLayer. DLBASD's no-argument GetData
 * goes back through DLBASH, so both entry points give the same tree. Saving a code sends only its
 * key on delete and every field otherwise.
 */
using System.Collections.Generic;
using Retail.DataAccess;
using Retail.Object;

namespace Retail.DataLayer
{
    public class DLBASH : DLBase<BASH>
    {
        public List<BASH> GetData()
        {
            List<BASH> bashList = GetList(new CommandParameter("sp_PB_BASH_Get"));
            Merge(bashList, new DLBASF { AccessLayer = AccessLayer }.GetData());
            // Both patterns are %, so every code is read in one call, and the merge sorts the
            // codes to their groups rather than each group being queried on its own.
            Merge(bashList, new DLBASD { AccessLayer = AccessLayer }.GetData("%", "%"));
            return bashList;
        }

        public void SaveData(object obj)
        {
            SaveEntities(obj, "BASH");
        }

        public void Merge(List<BASH> bashList, List<BASF> basfList)
        {
            MergeList(bashList, basfList, (h, f) => h.BASH_CODE == f.BASH_CODE, h => h.m_ListBasF);
        }

        public void Merge(List<BASH> bashList, List<BASD> basdList)
        {
            MergeList(bashList, basdList, (h, d) => h.BASH_CODE == d.BASH_CODE, h => h.m_ListBasD);
        }
    }

    public class DLBASF : DLBase<BASF>
    {
        public List<BASF> GetData()
        {
            return GetList(new CommandParameter("sp_PB_BASF_Get"));
        }

        public void SaveData(BASF basf)
        {
            SaveEntities(basf, "BASF");
        }
    }

    public class DLBASD : DLBase<BASD>
    {
        /// <summary>Every base-code group with its fields and codes (what the option screen loads).</summary>
        public object GetData()
        {
            // This calls the two-pattern overload through DLBASH, not this method, so the two
            // classes do not call each other in a loop.
            return new DLBASH { AccessLayer = AccessLayer }.GetData();
        }

        /// <summary>The base codes whose group and code match the patterns (% for any).</summary>
        public List<BASD> GetData(string bashCode, string basCode)
        {
            CommandParameter cm = new CommandParameter("sp_PB_BASD_Get");
            cm.AddParameter("@BASH_CODE", bashCode);
            cm.AddParameter("@BAS_CODE", basCode);
            return GetList(cm);
        }

        public void SaveData(List<BASD> basdList)
        {
            // Each code gets its own ExecuteSave call, so one list can mix inserts, updates and
            // deletes.
            basdList.ForEach(SaveData);
        }

        public void SaveData(BASD basd)
        {
            ExecuteSave(basd, "sp_PB_BASD_Insert", "sp_PB_BASD_Update", "sp_PB_BASD_Delete", cm =>
            {
                cm.AddParameter("@BASH_CODE", basd.BASH_CODE);
                cm.AddParameter("@BAS_CODE", basd.BAS_CODE);
                // A delete needs only the group and the code, so the other fields are added only
                // for an insert or an update.
                if (basd.RowState == E_RowState.Deleted)
                {
                    return;
                }
                cm.AddParameter("@Name", basd.Name);
                cm.AddParameter("@Name_basd", basd.Name_basd);
                cm.AddParameter("@Field1", basd.Field1);
                cm.AddParameter("@Field2", basd.Field2);
                cm.AddParameter("@Field3", basd.Field3);
                cm.AddParameter("@Field4", basd.Field4);
                cm.AddParameter("@Field5", basd.Field5);
                cm.AddParameter("@Field6", basd.Field6);
                cm.AddParameter("@Field7", basd.Field7);
                cm.AddParameter("@Field8", basd.Field8);
                cm.AddParameter("@Field9", basd.Field9);
                cm.AddParameter("@Field10", basd.Field10);
                cm.AddParameter("@HIDE", basd.HIDE);
            });
        }
    }
}
