/*
 * Loads stores and attaches their warehouses and tills, and saves a store with its child lists or
 * with its logo. Reading makes one call per list, each through a helper data layer that shares
 * this AccessLayer. MergeList then groups child rows under the parent whose codes match. Saving
 * writes the store before its children and then prunes child entries left in state None.
 */
using System.Collections.Generic;
using Retail.DataAccess;
using Retail.Object;

namespace Retail.DataLayer
{
    public partial class DLStore : DLBase<Store>
    {
        /// <summary>Every store with its warehouses and tills.</summary>
        public List<Store> GetData()
        {
            List<Store> storeList = GetList(new CommandParameter("sp_PB_Store_Get"));
            // The helper layers are given this AccessLayer, so all three lists come from the same
            // database.
            List<WareHouse> wareHouseList = new DLWareHouse { AccessLayer = AccessLayer }.GetData();
            List<POSUnit> posUnitList = new DLPOSUnit { AccessLayer = AccessLayer }.GetData();
            Merge(storeList, wareHouseList);
            Merge(storeList, posUnitList);
            return storeList;
        }

        /// <summary>Saves the store, then its warehouses, tills and customer policies, each by its RowState.</summary>
        public void SaveData(Store store)
        {
            SaveEntities(store, "Store");
            SaveEntities(store.WareHouseList, "WareHouse");
            SaveEntities(store.POSUnitList, "POSUnit");
            SaveEntities(store.CustomerPolicyList, "CustomerPolicy");
            // After the saves, entries whose RowState is None are dropped from each list, and the
            // others stay.
            store.WareHouseList.RemoveAll(p => p.RowState == E_RowState.None);
            store.POSUnitList.RemoveAll(p => p.RowState == E_RowState.None);
            store.CustomerPolicyList.RemoveAll(p => p.RowState == E_RowState.None);
        }

        /// <summary>Saves the store row and its logo.</summary>
        public void SaveBase(Store store)
        {
            // The state is read before the store is saved, so the logo takes the state the store
            // had on entry; for example, a store in state Deleted sends its logo as Deleted too.
            E_RowState state = store.RowState;
            SaveEntities(store, "Store");
            // The code is copied after the store's save, so the logo carries whatever code the
            // store holds at that point.
            store.m_StoreLogo.Store_CODE = store.Store_CODE;
            store.m_StoreLogo.RowState = state;
            SaveEntities(store.m_StoreLogo, "StoreLogo");
        }

        public void Merge(List<Store> storeList, List<CustomerPolicy> customerPolicyList)
        {
            MergeList(storeList, customerPolicyList, (s, c) => s.Store_CODE == c.Store_CODE, s => s.CustomerPolicyList);
        }

        public void Merge(List<Store> storeList, List<WareHouse> wareHouseList)
        {
            MergeList(storeList, wareHouseList, (s, w) => s.Store_CODE == w.Store_CODE, s => s.WareHouseList);
        }

        public void Merge(List<Store> storeList, List<POSUnit> posUnitList)
        {
            MergeList(storeList, posUnitList, (s, p) => s.Store_CODE == p.Store_CODE, s => s.POSUnitList);
        }
    }

    public class DLCustomerPolicy : DLBase<CustomerPolicy>
    {
    }

    public class DLWareHouse : DLBase<WareHouse>
    {
        public List<WareHouse> GetData()
        {
            return GetList(new CommandParameter("sp_PB_WareHouse_Get"));
        }
    }

    public class DLPOSUnit : DLBase<POSUnit>
    {
        public List<POSUnit> GetData()
        {
            return GetList(new CommandParameter("sp_PB_POSUnit_Get"));
        }

        /// <summary>Saves a till through the access layer given.</summary>
        public void SaveData(POSUnit posUnit, IAccessLayer accessLayer)
        {
            // A fresh DLPOSUnit runs the save, so the till is written through the given layer
            // instead of this instance's own.
            new DLPOSUnit { AccessLayer = accessLayer }.SaveEntities(posUnit, "POSUnit");
        }

        /// <summary>Gives each till the warehouse it draws from.</summary>
        public void Merge(List<POSUnit> posUnitList, List<WareHouse> wareHouseList)
        {
            // Both codes must match, so when two stores share a warehouse code, a till gets only
            // the warehouse of its own store.
            MergeList(posUnitList, wareHouseList, (p, w) => p.Store_CODE == w.Store_CODE && p.WareHouse_CODE == w.WareHouse_CODE, p => p.WareHouseList);
        }
    }

    public class DLStoreLogo : DLBase<StoreLogo>
    {
        public object GetData()
        {
            return GetList("sp_PB_StoreLogo_Get");
        }

        public void SaveData(StoreLogo storeLogo)
        {
            SaveEntities(storeLogo, "StoreLogo");
        }
    }
}
