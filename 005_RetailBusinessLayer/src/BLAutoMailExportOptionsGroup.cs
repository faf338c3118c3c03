/*
 * Keeps an in-memory list of auto-mail export option groups in step with the data layer. GetData
 * replaces that list with what DLAutoMailExportOptionsGroup returns. SaveData writes one item
 * through the data layer, then patches the list by OptionsGroup_Code according to the item's row
 * state. NewItem, Add and ChangeListRowState only set row states and list membership; nothing
 * reaches the database until SaveData or UpdateAll runs.
 */
using Retail.DataLayer;
using Retail.DataAccess;
using System;
using System.Collections.Generic;
using Retail.Object;
using Retail.Util;
namespace Retail.BusinessLayer
{
    public class BLAutoMailExportOptionsGroup
    { 
        private DLAutoMailExportOptionsGroup m_DLAutoMailExportOptionsGroup;
        /// <summary>
        /// The public field and the read-only property return the same list, and GetData swaps it
        /// for a new object, so a reference taken earlier no longer follows the cache.
        /// </summary>
        public List<AutoMailExportOptionsGroup> m_AutoMailExportOptionsGroupList;
        public List<AutoMailExportOptionsGroup> AutoMailExportOptionsGroupList
        {
            get
            {
                return m_AutoMailExportOptionsGroupList;
            }
        }
        public BLAutoMailExportOptionsGroup()
        {
            try
            {
                m_DLAutoMailExportOptionsGroup = new DLAutoMailExportOptionsGroup();
                m_AutoMailExportOptionsGroupList = new List<AutoMailExportOptionsGroup>();
            }
            catch
            { throw; }
        }

        public object GetData()
        {
            return GetData("%");
        }
        public object GetData(string code)
        {
            try
            {
                // Clearing before the swap empties the old list object, so a caller still holding
                // it sees no rows instead of the previous ones.
                m_AutoMailExportOptionsGroupList.Clear();
                // A result of another type throws InvalidCastException; a null result is stored as
                // is.
                m_AutoMailExportOptionsGroupList = (List<AutoMailExportOptionsGroup>)(m_DLAutoMailExportOptionsGroup.GetData(code));
                return m_AutoMailExportOptionsGroupList;
            }
            catch { throw; }
        }

        public List<AutoMailExportOptionsGroup> GetAutoMailExportOptionsGroupList()
        {
            return (List<AutoMailExportOptionsGroup>)GetData();
        }

        public void SaveData(object obj)
        {
            try
            {
                AutoMailExportOptionsGroup AutoMailExportOptionsGroup = obj as AutoMailExportOptionsGroup;
                // The state is read before the save, so the list update follows the state the
                // caller set on the item.
                E_RowState tempState = AutoMailExportOptionsGroup.RowState;
                m_DLAutoMailExportOptionsGroup.SaveData(AutoMailExportOptionsGroup);


                // Items in any other state, such as Original, are saved but leave the list
                // untouched.
                switch (tempState)
                {
                    case E_RowState.Added:
                        m_AutoMailExportOptionsGroupList.Add(AutoMailExportOptionsGroup);
                        break;
                    case E_RowState.Modified:
                        // If no cached group has this code, the cache is left as it is; the save has
                        // already gone through.
                        int index_Modified = m_AutoMailExportOptionsGroupList.FindIndex(p => p.OptionsGroup_Code == AutoMailExportOptionsGroup.OptionsGroup_Code);
                        if (index_Modified < 0) break;
                        m_AutoMailExportOptionsGroupList.RemoveAt(index_Modified);
                        // Inserting at the found index keeps the list order while the saved object
                        // takes the cached one's place.
                        m_AutoMailExportOptionsGroupList.Insert(index_Modified, AutoMailExportOptionsGroup); 
                        break;
                    case E_RowState.Deleted:
                        int index_Deleted = m_AutoMailExportOptionsGroupList.FindIndex(p => p.OptionsGroup_Code == AutoMailExportOptionsGroup.OptionsGroup_Code);
                        if (index_Deleted < 0) break;
                        m_AutoMailExportOptionsGroupList.RemoveAt(index_Deleted);
                        break;
                }
            }
            catch { throw; }
        }

        public void UpdateAll()
        {
            // ToArray takes a snapshot because SaveData can add to the list, and changing a
            // List<T> while enumerating it throws.
            foreach (AutoMailExportOptionsGroup AutoMailExportOptionsGroup in this.m_AutoMailExportOptionsGroupList.ToArray())
            {
                this.SaveData(AutoMailExportOptionsGroup);
            }
        }
        public object NewItem()
        {
            try
            {
                // The item starts as Original and is then marked Added, but it is not put in the
                // list; SaveData appends it once saved.
                AutoMailExportOptionsGroup AutoMailExportOptionsGroup = this.NewAutoMailExportOptionsGroup();
                AutoMailExportOptionsGroup.RowState = E_RowState.Added;
                return AutoMailExportOptionsGroup;
            }
            catch
            { throw; }
        }

        public AutoMailExportOptionsGroup NewAutoMailExportOptionsGroup()
        {
            AutoMailExportOptionsGroup AutoMailExportOptionsGroup = new AutoMailExportOptionsGroup();
            AutoMailExportOptionsGroup.RowState = E_RowState.Original;
            return AutoMailExportOptionsGroup;
        }
        public void Add(AutoMailExportOptionsGroup AutoMailExportOptionsGroup)
        {
            // Contains compares with Equals, so an item already in the list is not added twice.
            if (this.m_AutoMailExportOptionsGroupList.Contains(AutoMailExportOptionsGroup))
            {
                return;
            }
            // Marks the item for insertion; it is written only by a later SaveData or UpdateAll.
            AutoMailExportOptionsGroup.RowState = E_RowState.Added;
            this.m_AutoMailExportOptionsGroupList.Add(AutoMailExportOptionsGroup);
        }

        public void ChangeListRowState(E_RowState rowState)
        {
            try
            {
                // For example, setting Modified and then calling UpdateAll saves every cached item
                // as an update and replaces each one at its own index.
                m_AutoMailExportOptionsGroupList.ForEach(x =>
                {
                    x.RowState = rowState;
                });
            }
            catch { throw; }
        }
    }
}
