/*
 * Keeps a cache of NOTICE rows loaded through DLNotice for a date range and keeps it in step with
 * saves. GetData(startDate, endDate) replaces the cache, while the parameterless GetData only
 * returns the cache as it is. CopyData hands out an Update-marked copy of a cached notice; passing
 * that copy to SaveData writes it and puts it in place of the original. NewItem makes an
 * Insert-marked notice that SaveData appends.
 */
using System.Collections.Generic;
using Retail.DataLayer;
using Retail.Object;
using Retail.Util;

namespace Retail.BusinessLayer
{
    public class BLNotice : IBizLayer
    {
        DLNotice m_DLNotice;
        List<NOTICE> m_NoticeList;
        #region Create Instance
        public BLNotice()
        {
            try
            {
                this.m_DLNotice = new DLNotice();
                this.m_NoticeList = new List<NOTICE>();
            }
            catch
            {
                throw;
            }
        }
        #endregion

        #region IBizLayer

        public object GetData()
        {
            try
            {
                // No query is made here; before the first ranged GetData this is the empty list
                // from the constructor.
                return m_NoticeList;
            }
            catch
            {
                throw;
            }
        }

        public object GetData(string startDate, string endDate)
        {
            try
            {

                // The cast requires the data layer to return a List<NOTICE>; the previous list
                // object is not cleared, only replaced.
                m_NoticeList = (List<NOTICE>)m_DLNotice.GetData(startDate, endDate);
                return m_NoticeList;
            }
            catch
            {
                throw;
            }
        }
        public void SaveData(object obj)
        {
            try
            {
                NOTICE notice = (NOTICE)obj;
                // The state is read before the save, and the switch below uses this copy; because
                // the save comes first, a failure leaves the cache unchanged.
                E_RowState state = notice.RowState;
                this.m_DLNotice.SaveData(notice);

                int index;

                // Only Insert and Update change the cache; a Delete or any other state is written
                // to the data layer but leaves the cache as it is.
                switch (state)
                {
                    case E_RowState.Insert:
                        this.m_NoticeList.Add(notice);
                        break;
                    case E_RowState.Update:
                        // Notices are matched by HDATE and INO. If there is no match, the list is
                        // left as it is.
                        index = this.m_NoticeList.FindIndex(delegate(NOTICE p) { return p.HDATE == notice.HDATE && p.INO == notice.INO; });
                        if (index < 0) break;
                        this.m_NoticeList.RemoveAt(index);
                        this.m_NoticeList.Insert(index, notice);
                        break;
                }

            }
            catch
            {
                throw;
            }
        }

        public object NewItem()
        {
            try
            {
                NOTICE notice = new NOTICE();
                notice.RowState = E_RowState.Insert;
                return notice;
            }
            catch
            {
                throw;
            }
        }
        #endregion
        #region Member Function

        public object CopyData(string hdate, string ino)
        {
            try
            {
                // Looks up the cached notice by both HDATE and INO and returns null if it is not
                // loaded.
                NOTICE notice = m_NoticeList.Find(delegate(NOTICE p) { return p.HDATE == hdate && p.INO == ino; });
                if (notice == null)
                {
                    return null;
                }
                // The caller edits the copy returned by ObjectUtil.CopyObject, not the cached
                // notice, so the cache changes only when the copy is saved.
                NOTICE copynotice = (NOTICE)ObjectUtil.Instance.CopyObject(notice);
                copynotice.RowState = E_RowState.Update;
                return copynotice;

            }
            catch
            {
                throw;
            }
        }
        #endregion
    }
}
