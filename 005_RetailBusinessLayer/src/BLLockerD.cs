/*
 * Locker detail logic over DLLockerD that caches the rows visible to the login store in the public
 * m_LockerDList. GetData reloads that cache. It keeps rows whose AdminStore is the login store, or
 * every row when the login store code is "1000". Every save goes through the params overload,
 * which refuses the whole batch if any row belongs to another store. It then records each row's
 * state, saves the batch and applies each saved state to the cache by Item_CODE. SaveData() saves
 * every cached row again.
 */
using Retail.DataLayer;
using Retail.Object;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Retail.BusinessLayer
{
    public class BLLockerD : IBizLayer
    {
        private DLLockerD m_DLLockerD;
        public List<LockerD> m_LockerDList;

        public BLLockerD()
        {
            try
            {
                m_DLLockerD = new DLLockerD();
                m_LockerDList = new List<LockerD> ();
            }
            catch (Exception)
            {

                throw;
            }
        }

        #region IBizLayer 멤버

        public object GetData()
        {
            return GetData("%", "%");
        }

        public object GetData(string storecode, bool isFromPOS)
        {
            // isFromPOS is not passed on, so this behaves the same as GetData(storecode, "%").
            return GetData(storecode, "%");
        }

        public object GetData(string storecode, string lockerD_Code)
        {
            try
            {
                // The list is cleared in place rather than replaced, so a list returned by an
                // earlier call is the same object and gets refilled too.
                m_LockerDList.Clear();

                foreach (LockerD d in (List<LockerD>)m_DLLockerD.GetData(storecode, lockerD_Code))
                {
                    if (d.AdminStore.Equals(VarObject.g_StoreInfo.m_LoginStore.Store_CODE)
                    ||  VarObject.g_StoreInfo.m_LoginStore.Store_CODE.Equals("1000"))
                    {
                        m_LockerDList.Add( d );
                    }
                }

                return m_LockerDList;
            }
            catch (Exception)
            {
                throw;
            }
        }

        public void SaveData(object obj)
        {
            // An object[] argument makes overload resolution pick the params overload over this
            // one, so the call does not recurse.
            this.SaveData( new object[]{ obj } );
        }

        public void SaveData()
        {
            var args = m_LockerDList.ToArray();
            this.SaveData( args );
        }

        public void SaveData(params object[] objs)
        {
            try
            {

                // All rows are checked before anything is saved, so one row from another store
                // stops the whole batch. An element that is not a LockerD throws
                // InvalidCastException here.
                foreach (LockerD d in objs)
                {
                    if (!VarObject.g_StoreInfo.m_LoginStore.Store_CODE.Equals("1000")
                        && !VarObject.g_StoreInfo.m_LoginStore.Store_CODE.Equals(d.AdminStore) )
                    {
                        throw new JalvaNiaException(LoginLanguage.Instance.GetValue("3003") );
                    }
                }
               // RowState_BeforeSave keeps each row's state through the save, and the switch below
               // reads it instead of RowState.
               objs.OfType<LockerD>().ToList().ForEach( d => d.RowState_BeforeSave = d.RowState );

                m_DLLockerD.SaveData(objs);

                int idx =-1;
                foreach( LockerD lockerD in objs )
                {
                    switch(lockerD.RowState_BeforeSave)
                    {
                        case E_RowState.Insert:
                            // An inserted code that is already cached replaces the old row at its
                            // position, so the code appears once. E.g. with A, B, C cached,
                            // inserting B again leaves A, the new B, C.
                            if( m_LockerDList.Any(l => l.Item_CODE == lockerD.Item_CODE ) )
                            {
                                idx = m_LockerDList.FindIndex( p => p.Item_CODE == lockerD.Item_CODE );
                                m_LockerDList.RemoveAt(idx);
                                m_LockerDList.Insert(idx, lockerD);
                            }
                            else
                            {
                                m_LockerDList.Add( lockerD );
                            }
                            break;

                        case E_RowState.Update:
                             // If the code is not in the cached list, FindIndex returns -1 and
                             // the cached list is left as it is.
                             idx = m_LockerDList.FindIndex( p => p.Item_CODE == lockerD.Item_CODE );
                             if (idx >= 0)
                             {
                                 m_LockerDList.RemoveAt(idx);
                                 m_LockerDList.Insert(idx, lockerD);
                             }
                            break;

                        case E_RowState.Delete:
                             // A deleted code that is missing from the cache is ignored.
                             idx = m_LockerDList.FindIndex( p => p.Item_CODE == lockerD.Item_CODE );
                             if (idx >= 0)
                                 m_LockerDList.RemoveAt(idx);
                            break;
                    }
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
                LockerD locker = new LockerD();
                locker.RowState = E_RowState.Insert;
                return locker;
            }
            catch (Exception)
            {

                throw;
            }
        }
        #endregion
    }
}
