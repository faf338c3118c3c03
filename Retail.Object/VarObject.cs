using System.Collections.Generic;

namespace Retail.Object
{
    /// <summary>
    /// The caches the splash data fills and the programs read from then on.
    /// </summary>
    public static partial class VarObject
    {
        public static BasInfo g_BasInfo = new BasInfo();
        public static StoreInfo g_StoreInfo = new StoreInfo();
        public static EmployeeInfo g_EmployeeInfo = new EmployeeInfo();
        public static CategoryInfo g_CategoryInfo = new CategoryInfo();
    }

    /// <summary>The base codes: groups (BASH) holding their codes (BASD).</summary>
    public class BasInfo
    {
        public List<BASH> m_BASHList = new List<BASH>();

        public BASH GetBASH(string bashCode)
        {
            return m_BASHList.Find(p => p.BASH_CODE == bashCode);
        }

        /// <summary>The codes of a group; empty when the group is not there.</summary>
        public List<BASD> GetBASDList(string bashCode)
        {
            BASH bash = GetBASH(bashCode);
            return bash == null ? new List<BASD>() : bash.m_ListBasD;
        }

        /// <summary>A base code by its code, whatever its group; null when not there.</summary>
        public BASD GetBASD(string basCode)
        {
            foreach (BASH bash in m_BASHList)
            {
                BASD basd = bash.m_ListBasD.Find(p => p.BAS_CODE == basCode);
                if (basd != null)
                {
                    return basd;
                }
            }
            return null;
        }
    }

    public class StoreInfo
    {
        public List<Store> m_StoreList = new List<Store>();
        public Store m_LoginStore;
        public List<TaxLocation> m_TaxLocationList = new List<TaxLocation>();

        public Store GetStore(string storeCode)
        {
            return m_StoreList.Find(p => p.Store_CODE == storeCode);
        }
    }

    public class EmployeeInfo
    {
        public List<Employee> m_EmployeeList = new List<Employee>();
        public Employee m_LoginEmployee;
        public List<RoleMenuControl> m_RoleMenuControlList = new List<RoleMenuControl>();

        public Employee GetEmployee(string employeeCode)
        {
            return m_EmployeeList.Find(p => p.Employee_CODE == employeeCode);
        }
    }

    public partial class CategoryInfo
    {
        public List<CategoryItem> m_CategoryItemList = new List<CategoryItem>();
        public List<ItemCategory> m_ItemCategoryList = new List<ItemCategory>();
    }
}
