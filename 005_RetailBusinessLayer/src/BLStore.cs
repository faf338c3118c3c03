/*
 * Business layer for stores, working on the global store cache in VarObject.g_StoreInfo. Reads and
 * saves go through DLStore, and after a save the cached list is updated to match the row state the
 * store had when it was passed in. m_LoginStore is found again by the login employee's store code
 * after every load or save, so it follows inserts, replacements and deletions. It also builds new
 * and copied stores marked as Inserted, and searches the cached list by text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Retail.Object;
using Retail.DataLayer;
using Retail.DataAccess;
using Retail.Util;

namespace Retail.BusinessLayer
{
    public class BLStore: IBizLayer
    {
        private DLStore m_DLStore;

        public BLStore()
        {
            try
            {
                m_DLStore = new DLStore();
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Get
        /// </summary>
        public object GetData()
        {
            try
            {
                // Replaces the cached list outright, then finds the login store again in the new
                // list.
                VarObject.g_StoreInfo.m_StoreList = m_DLStore.GetData();
                VarObject.g_StoreInfo.m_LoginStore = VarObject.g_StoreInfo.GetStore(((Employee)LoginEmployee.Instance).Store_CODE);
                return VarObject.g_StoreInfo.m_StoreList;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Save
        /// </summary>
        public void SaveData(object obj)
        {
            try
            {
                Store store = obj as Store;
                // The row state is read before the save call, and the cache update below follows
                // that value.
                E_RowState state = store.RowState;

                m_DLStore.SaveData(store);

                switch (state)
                {
                    case E_RowState.Inserted:
                        VarObject.g_StoreInfo.m_StoreList.Add(store);
                        break;

                    case E_RowState.Modified:
                        // Replaced in place so the list keeps its order. If no store has this
                        // code, the list is left as it is.
                        int idx = VarObject.g_StoreInfo.m_StoreList.FindIndex(p => p.Store_CODE == store.Store_CODE);
                        if (idx < 0) break;
                        VarObject.g_StoreInfo.m_StoreList.RemoveAt(idx);
                        VarObject.g_StoreInfo.m_StoreList.Insert(idx, store);
                        break;

                    // A delete removes only the first cached store with the same code; if none is
                    // found the list stays as it is.
                    case E_RowState.Deleted:
                        idx = VarObject.g_StoreInfo.m_StoreList.FindIndex(p => p.Store_CODE == store.Store_CODE);
                        if (idx < 0) break;
                        VarObject.g_StoreInfo.m_StoreList.RemoveAt(idx);
                        break;
                }

                // Run after every branch, so a replaced login store points to the new object, and
                // a deleted one is looked up again in the list without it.
                VarObject.g_StoreInfo.m_LoginStore = VarObject.g_StoreInfo.GetStore(((Employee)LoginEmployee.Instance).Store_CODE);
            }
            catch
            {
                throw;
            }
        }

        public void SaveBase(object obj)
        {
            try
            {
                Store store = obj as Store;
                E_RowState state = store.RowState;

                // Same cache handling as SaveData, but saved through SaveBase, and the login
                // store's logo is kept in step with the saved store.
                m_DLStore.SaveBase(store);

                switch (state)
                {
                    case E_RowState.Inserted:
                        VarObject.g_StoreInfo.m_StoreList.Add(store);
                        // Copies the logo onto the current login store's logo only when the
                        // inserted store is the login store.
                        if (VarObject.g_StoreInfo.m_LoginStore != null && VarObject.g_StoreInfo.m_LoginStore.Store_CODE == store.Store_CODE)
                            VarObject.g_StoreInfo.m_LoginStore.m_StoreLogo.StoreImage = store.m_StoreLogo.StoreImage;
                        break;

                    case E_RowState.Modified:
                        int idx = VarObject.g_StoreInfo.m_StoreList.FindIndex(p => p.Store_CODE == store.Store_CODE);
                        if (idx < 0) break;
                        VarObject.g_StoreInfo.m_StoreList.RemoveAt(idx);
                        VarObject.g_StoreInfo.m_StoreList.Insert(idx, store);
                        // The replaced store is only updated in the list, so when it is the login
                        // store its logo code and image are also copied onto the current
                        // m_LoginStore.
                        if (VarObject.g_StoreInfo.m_LoginStore != null && VarObject.g_StoreInfo.m_LoginStore.Store_CODE == store.Store_CODE)
                        {
                            VarObject.g_StoreInfo.m_LoginStore.m_StoreLogo.Store_CODE = store.m_StoreLogo.Store_CODE;
                            VarObject.g_StoreInfo.m_LoginStore.m_StoreLogo.StoreImage = store.m_StoreLogo.StoreImage;
                        }
                        break;

                    case E_RowState.Deleted:
                        idx = VarObject.g_StoreInfo.m_StoreList.FindIndex(p => p.Store_CODE == store.Store_CODE);
                        if (idx < 0) break;
                        VarObject.g_StoreInfo.m_StoreList.RemoveAt(idx);
                        break;
                }
                VarObject.g_StoreInfo.m_LoginStore = VarObject.g_StoreInfo.GetStore(((Employee)LoginEmployee.Instance).Store_CODE);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 신규 생성
        /// </summary>
        public object NewItem()
        {
            try
            {
                Store itemInfo = new Store();
                // New stores start with Type "S" and RowState Inserted.
                itemInfo.Type = "S";
                itemInfo.RowState = E_RowState.Inserted;
                return itemInfo; 
            }
            catch
            {
                throw;
            }
        }

        public Store CopyStore(object store)
        {
            try
            {
                // The codes are set to "****" and the name is cleared, so the copy carries no
                // identity from the source store.
                Store storeCopy = (Store)ObjectUtil.Instance.CopyObject(store);
                storeCopy.Customer_CODE = "****";
                storeCopy.Store_CODE = "****";
                storeCopy.Name = "";

                // Only warehouses and POS units with HIDE "0" are kept in the copy, and each one
                // is marked Inserted, like the copied store itself.
                storeCopy.WareHouseList.RemoveAll(p => !p.HIDE.Equals("0"));
                storeCopy.WareHouseList.ForEach(delegate(WareHouse wareHouse)
                {
                    wareHouse.RowState = E_RowState.None;
                    wareHouse.RowState = E_RowState.Inserted;
                });

                storeCopy.POSUnitList.RemoveAll(p => !p.HIDE.Equals("0"));
                storeCopy.POSUnitList.ForEach(delegate(POSUnit posUnit)
                {
                    posUnit.RowState = E_RowState.None;
                    posUnit.RowState = E_RowState.Inserted;
                });

                storeCopy.RowState = E_RowState.None;
                storeCopy.RowState = E_RowState.Inserted;
                return storeCopy;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 상점 정보 검색
        /// </summary>
        /// <returns>상점정보 List</returns>
        public List<Store> SearchData()
        {
            try
            {
                // "%" is treated below as "return every cached store".
                return SearchData("%");
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 상점 
        /// </summary>
        public List<Store> SearchData(string searchtext)
        {
            try
            {
                List<Store> retVal = new List<Store>();

                foreach (Store item in VarObject.g_StoreInfo.m_StoreList)
                {
                    // A null, empty or "%" text matches every store and keeps list order.
                    // Otherwise a store matches when its code or name contains the text, a
                    // case-sensitive ordinal substring test; for example "10" matches code "1000".
                    if (string.IsNullOrEmpty(searchtext) || searchtext.Equals("%"))
                    {
                        retVal.Add(item);
                        continue;
                    }

                    if (item.Store_CODE.Contains(searchtext) || item.Name.Contains(searchtext))
                    {
                        retVal.Add(item);
                        continue;
                    }
                }
                return retVal;
            }
            catch
            {
                throw;
            }
        }
    }
}
