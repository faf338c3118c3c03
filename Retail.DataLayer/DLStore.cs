using System.Collections.Generic;
using Retail.DataAccess;
using Retail.Object;

namespace Retail.DataLayer
{
    public class DLStore : DLBase<Store>
    {
        /// <summary>Every store with its warehouses and tills.</summary>
        public List<Store> GetData()
        {
            List<Store> storeList = GetList(new CommandParameter("sp_PB_Store_Get"));
            List<WareHouse> wareHouseList = new DLWareHouse { AccessLayer = AccessLayer }.GetData();
            List<POSUnit> posUnitList = new DLPOSUnit { AccessLayer = AccessLayer }.GetData();
            Merge(storeList, wareHouseList);
            Merge(storeList, posUnitList);
            return storeList;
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

        /// <summary>Gives each till the warehouse it draws from.</summary>
        public void Merge(List<POSUnit> posUnitList, List<WareHouse> wareHouseList)
        {
            MergeList(posUnitList, wareHouseList, (p, w) => p.Store_CODE == w.Store_CODE && p.WareHouse_CODE == w.WareHouse_CODE, p => p.WareHouseList);
        }
    }

    public class DLStoreLogo : DLBase<StoreLogo>
    {
    }
}
