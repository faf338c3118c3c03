/*
 * Keeps a cached list of AutoMailLayoutOptionsGroup objects loaded through the data layer, and
 * keeps that list in step with each save. GetData replaces the cache with the data layer's result.
 * SaveData persists one object, then adds, replaces or removes its cached entry according to the
 * RowState it carried before the save. NewItem and Add mark objects for insertion,
 * ChangeListRowState marks every cached object at once, and UpdateAll sends each cached object
 * through SaveData. Two static helpers stand apart from the cache: Merge attaches export option
 * groups to layout groups, and GetLastCashierOutDateTiem reads the latest EndTime from
 * PB_WorkChange.
 */
namespace Retail.BusinessLayer
{
    using Retail.DataLayer;
    using Retail.Object;
    using Retail.Util;
    using System;
    using System.Collections.Generic;
    using System.Linq;

    public class BLAutoMailLayoutOptionsGroup
    {
        private DLAutoMailLayoutOptionsGroup m_DLAutoMailLayoutOptionsGroup;
        /// <summary>
        /// Public cache filled by GetData and updated by SaveData and Add. GetData swaps in a new
        /// list instance, so a reference taken earlier stops tracking it.
        /// </summary>
        public List<AutoMailLayoutOptionsGroup> m_AutoMailLayoutOptionsGroupList;

        public List<AutoMailLayoutOptionsGroup> AutoMailLayoutOptionsGroupList
        {
            get
            {
                return this.m_AutoMailLayoutOptionsGroupList;
            }
        }

        public BLAutoMailLayoutOptionsGroup()
        {
            try
            {
                this.m_DLAutoMailLayoutOptionsGroup = new DLAutoMailLayoutOptionsGroup();
                this.m_AutoMailLayoutOptionsGroupList = new List<AutoMailLayoutOptionsGroup>();
            }
            catch
            {
                throw;
            }
        }

        public object GetData()
        {
            return this.GetData("%");
        }

        public object GetData(string code)
        {
            try
            {
                // Clearing first empties the old list instance, so a caller still holding the list
                // from an earlier call sees it become empty rather than stale.
                this.m_AutoMailLayoutOptionsGroupList.Clear();
                this.m_AutoMailLayoutOptionsGroupList = (List<AutoMailLayoutOptionsGroup>)this.m_DLAutoMailLayoutOptionsGroup.GetData(code);
                return this.m_AutoMailLayoutOptionsGroupList;
            }
            catch
            {
                throw;
            }
        }

        public List<AutoMailLayoutOptionsGroup> GetAutoMailLayoutOptionsGroupList()
        {
            return (List<AutoMailLayoutOptionsGroup>)this.GetData();
        }

        public void SaveData(object obj)
        {
            try
            {
                // A non-matching type gives null here, and reading RowState on the next line then
                // throws NullReferenceException.
                AutoMailLayoutOptionsGroup optionsGroup = obj as AutoMailLayoutOptionsGroup;
                // Read before the save so the cache update follows the state the caller set,
                // whatever the data layer does to the object.
                E_RowState rowState = optionsGroup.RowState;
                this.m_DLAutoMailLayoutOptionsGroup.SaveData(optionsGroup);
                switch (rowState)
                {
                    case E_RowState.Insert:
                        // Appends with no duplicate check.
                        this.m_AutoMailLayoutOptionsGroupList.Add(optionsGroup);
                        return;

                    case E_RowState.Modify:
                        {
                            // Matches by Group_Code. If no cached group matches, the cache is left
                            // as it is.
                            int index = this.m_AutoMailLayoutOptionsGroupList.FindIndex(p => p.Group_Code == optionsGroup.Group_Code);
                            if (index < 0) break;
                            // Removing and inserting at the same index swaps in the saved instance
                            // while keeping its position in the list.
                            this.m_AutoMailLayoutOptionsGroupList.RemoveAt(index);
                            this.m_AutoMailLayoutOptionsGroupList.Insert(index, optionsGroup);
                            return;
                        }
                    case E_RowState.Delete:
                        {
                            int num2 = this.m_AutoMailLayoutOptionsGroupList.FindIndex(p => p.Group_Code == optionsGroup.Group_Code);
                            if (num2 < 0) break;
                            this.m_AutoMailLayoutOptionsGroupList.RemoveAt(num2);
                            return;
                        }
                }
            }
            catch
            {
                throw;
            }
        }

        public void UpdateAll()
        {
            // ToArray takes a snapshot because SaveData adds to or removes from the list during
            // the loop, which would break a live enumerator.
            foreach (AutoMailLayoutOptionsGroup group in this.m_AutoMailLayoutOptionsGroupList.ToArray())
            {
                this.SaveData(group);
            }
        }

        public object NewItem()
        {
            try
            {
                AutoMailLayoutOptionsGroup group = this.NewAutoMailLayoutOptionsGroup();
                group.RowState = E_RowState.Insert;
                return group;
            }
            catch
            {
                throw;
            }
        }

        public AutoMailLayoutOptionsGroup NewAutoMailLayoutOptionsGroup()
        {
            return new AutoMailLayoutOptionsGroup { RowState = E_RowState.None };
        }

        public void Add(AutoMailLayoutOptionsGroup AutoMailLayoutOptionsGroup)
        {
            // An object already in the list, by List.Contains equality, is left as it is, RowState
            // included.
            if (!this.m_AutoMailLayoutOptionsGroupList.Contains(AutoMailLayoutOptionsGroup))
            {
                AutoMailLayoutOptionsGroup.RowState = E_RowState.Insert;
                this.m_AutoMailLayoutOptionsGroupList.Add(AutoMailLayoutOptionsGroup);
            }
        }

        public void ChangeListRowState(E_RowState rowState)
        {
            try
            {
                // Combined with UpdateAll, passing Delete saves every cached group as a delete and
                // then removes each from the cache one by one.
                this.m_AutoMailLayoutOptionsGroupList.ForEach(delegate (AutoMailLayoutOptionsGroup x)
                {
                    x.RowState = rowState;
                });
            }
            catch
            {
                throw;
            }
        }

        public static void Merge(List<AutoMailLayoutOptionsGroup> layoutOptionsList, List<AutoMailExportOptionsGroup> exportOptionsList)
        {
            try
            {
                // Example: a layout group with OptionsGroup_Code "A" takes the first export group
                // with code "A". If none has that code, the ?? keeps its existing
                // ExportOptionsGroup instead of setting null.
                layoutOptionsList.ForEach(LOG => LOG.ExportOptionsGroup = exportOptionsList.FirstOrDefault(EOG => EOG.OptionsGroup_Code == LOG.OptionsGroup_Code) ?? LOG.ExportOptionsGroup);
            }
            catch
            {
                throw;
            }
        }

        public static DateTime GetLastCashierOutDateTiem()
        {
            try
            {
                // Takes the latest non-null EndTime among rows with ProcessType '1'. Because of
                // the not-null filter, the null check below covers the case where no row matches.
                object obj2 = VarDataLayer.AccessBackoffice.ExecuteScalar("select top(1) EndTime from PB_WorkChange where ProcessType = '1' and EndTime is not null order by EndTime desc");
                if (obj2 == null)
                {
                    // With no such row, a fixed date of January 1 in year 0x898 (2200) is returned
                    // instead of throwing.
                    return new DateTime(0x898, 1, 1);
                }
                return DateUtil.Instance.ToDateTime(obj2);
            }
            catch
            {
                throw;
            }
        }
    }
}
