/*
 * Locker header logic over DLLockerH that caches the headers visible to the login store in the
 * public m_LockerHList. The GetData overloads narrow down to the four-argument one, with missing
 * codes filled with "%" and isFromPOS with false. That overload refills the cache with headers
 * whose LockerH_Store_CODE is the login store, or with all of them for login store "1000".
 * SaveData refuses a header from another store, saves it, then adds, replaces or removes it in the
 * cache by LockerH_Code. The IAccessLayer constructor passes its argument to DLLockerH.
 */
using Retail.DataLayer;
using Retail.Object;
using System;
using System.Collections.Generic;
using Retail.DataAccess;

namespace Retail.BusinessLayer
{
    public class BLLockerH : IBizLayer
    {
        private DLLockerH m_DLLockerH;
        public List<LockerH> m_LockerHList;

        public BLLockerH()
        {
            try
            {
                m_DLLockerH = new DLLockerH();
                m_LockerHList = new List<LockerH> ();
            }
            catch (Exception)
            {

                throw;
            }
        }

        public BLLockerH( IAccessLayer iaccesslayer )
        {
            try
            {
                m_DLLockerH = new DLLockerH( iaccesslayer );
                m_LockerHList = new List<LockerH> ();
            }
            catch (Exception)
            {

                throw;
            }
        }

        #region IBizLayer 멤버

        public object GetData()
        {
            // Equivalent to GetData("%", "%", "%", false).
            return this.GetData( false );
        }

        public object GetData( bool isFromPOS)
        {
            return GetData("%", isFromPOS);
        }

        public object GetData(string storecode, bool isFromPOS)
        {
            return this.GetData( storecode, "%", isFromPOS);
        }

        public object GetData(string storecode, string lockerH_Code, bool isFromPOS)
        {
            return GetData(storecode, lockerH_Code, "%", isFromPOS);
        }

        public object GetData(string storecode, string lockerH_Code, string LockerD_Code, bool isFromPOS)
        {
            try
            {
                // The list is cleared in place, so lists returned by earlier calls are this same
                // instance and are refilled as well.
                m_LockerHList.Clear();

                foreach (LockerH h in (List<LockerH>)m_DLLockerH.GetData(storecode, lockerH_Code, LockerD_Code, isFromPOS))
                {
                    if (h.LockerH_Store_CODE.Equals(VarObject.g_StoreInfo.m_LoginStore.Store_CODE)
                    || VarObject.g_StoreInfo.m_LoginStore.Store_CODE.Equals("1000"))
                    {
                        m_LockerHList.Add(h);
                    }
                }

                return m_LockerHList;
            }
            catch (Exception)
            {
                throw;
            }
        }

        public void SaveData(object obj)
        {
            try
            {
                // as gives null for anything that is not a LockerH, and the property reads below
                // then throw NullReferenceException.
                LockerH h = obj as LockerH;

                // Only login store "1000" may save another store's header; other stores get the
                // message for key "3003", and nothing is saved.
                if (!VarObject.g_StoreInfo.m_LoginStore.Store_CODE.Equals("1000")
                    && !VarObject.g_StoreInfo.m_LoginStore.Store_CODE.Equals( h.LockerH_Store_CODE ) )
                {
                    throw new JalvaNiaException(LoginLanguage.Instance.GetValue("3003"));
                }

                // The state is read before the save, so the switch uses the state the caller set.
                E_RowState state = h.RowState;

                m_DLLockerH.SaveData(h);

                int idx;

                switch (state)
                {
                    case E_RowState.Insert:
                        // No duplicate check is made, so a header inserted twice appears twice in
                        // the cache.
                        m_LockerHList.Add(h);
                        break;

                    case E_RowState.Update:
                        // A header that is not cached leaves the cache as it is; the database has
                        // already been changed.
                        idx = m_LockerHList.FindIndex(p => p.LockerH_Code == h.LockerH_Code);
                        if (idx < 0) break;
                        m_LockerHList.RemoveAt(idx);
                        m_LockerHList.Insert(idx, h);
                        break;

                    case E_RowState.Delete:
                        idx = m_LockerHList.FindIndex(p => p.LockerH_Code == h.LockerH_Code);
                        if (idx < 0) break;
                        m_LockerHList.RemoveAt(idx);
                        break;
                }
            }
            catch (Exception)
            {

                throw;
            }
        }

        public object NewItem()
        {
            try
            {
                LockerH d = new LockerH();
                d.RowState = E_RowState.Insert;
                return d;
            }
            catch (Exception)
            {

                throw;
            }
        }
        #endregion
    }
}
