/*
 * Wraps DLFreeSetKey behind IBizLayer and keeps a cached list of free-set keys. GetData loads the
 * list. SaveData writes one key, then adds, replaces or removes it in the list by FreeSetCode,
 * according to the row state it had before the save. FreeSetCopy and NewItem return keys marked
 * Added for SaveData to insert.
 */
using System.Collections.Generic;
using Retail.Object;
using Retail.DataLayer;
using Retail.Util;
using Retail.DataAccess;

namespace Retail.BusinessLayer
{
    public class BLFreeSetKey :IBizLayer
    {
        private DLFreeSetKey m_DLFreeSetKey;
        private List<FreeSetKey> m_FreeSetKeyList;


        public BLFreeSetKey()
        {
            try
            {
                 m_DLFreeSetKey=new DLFreeSetKey();
                 m_FreeSetKeyList = new List<FreeSetKey>();

            }
            catch
            { throw; }
        }
        /// <summary>
        /// The given access layer is handed to the data layer; the parameterless constructor uses
        /// DLFreeSetKey's own parameterless constructor instead.
        /// </summary>
        public BLFreeSetKey(IAccessLayer iaccesslayer)
        {
            try
            {
                m_DLFreeSetKey = new DLFreeSetKey(iaccesslayer);
                m_FreeSetKeyList = new List<FreeSetKey>();

            }
            catch
            { throw; }
        }

        public FreeSetKey FreeSetCopy(object obj)
        {
            try
            {
                // The cast throws InvalidCastException if CopyObject returns anything other than a
                // FreeSetKey.
                FreeSetKey FreeSetKey = (FreeSetKey)ObjectUtil.Instance.CopyObject(obj);
                FreeSetKey.RowState = E_RowState.Original;
                // The copy ends in the Added state, so SaveData inserts it as a new row and
                // appends it to the list.
                FreeSetKey.RowState = E_RowState.Added;
                return FreeSetKey;
            }
            catch
            { throw; }
        }

        public object GetData()
        {
            try
            {
                return GetData("%");
            }
            catch
            { throw; }
        }

        public object GetData(string searchtext)
        {
            try
            {
                // Clearing first empties the old list object for any caller still holding it.
                m_FreeSetKeyList.Clear();
                m_FreeSetKeyList = (List<FreeSetKey>)m_DLFreeSetKey.GetData(searchtext);
                return m_FreeSetKeyList;
            }
            catch
            { throw; }
        }

        public void SaveData(object obj)
        {
            try
            {
                // A direct cast, so input of the wrong type throws instead of giving null.
                FreeSetKey FreeSetKey = (FreeSetKey)obj;
                // Read before the save so the list update follows the state the caller set.
                E_RowState tempState = FreeSetKey.RowState;
                m_DLFreeSetKey.SaveData(FreeSetKey);

                
                switch (tempState)
                {
                    case E_RowState.Added:
                        m_FreeSetKeyList.Add(FreeSetKey);
                        break;
                        
                    case E_RowState.Deleted:
                        // A code that is not cached leaves the cache as it is; the database has
                        // already been changed.
                        int index_Deleted = m_FreeSetKeyList.FindIndex(p => p.FreeSetCode == FreeSetKey.FreeSetCode);
                        if (index_Deleted < 0) break;
                        m_FreeSetKeyList.RemoveAt(index_Deleted);
                        break;
                
                     case E_RowState.Modified:
                        // Replacing at the same index keeps the list order; a code not in the list
                        // leaves it as it is.
                        int index_Modified = m_FreeSetKeyList.FindIndex(p => p.FreeSetCode == FreeSetKey.FreeSetCode);
                        if (index_Modified < 0) break;
                        m_FreeSetKeyList.RemoveAt(index_Modified);
                        m_FreeSetKeyList.Insert(index_Modified, FreeSetKey);
                        break;
                }
            }
            catch
            { throw; }
        }
        public object NewItem()
        {
            try
            {
                FreeSetKey FreeSetKey = new FreeSetKey();
                
                // Not added to the list here; SaveData appends it after the insert.
                FreeSetKey.RowState = E_RowState.Added;
                return FreeSetKey;
            }
            catch
            { throw; }
        }
    }
}
