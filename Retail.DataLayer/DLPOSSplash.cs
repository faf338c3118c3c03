using System.Collections.Generic;
using System.Data;
using Retail.DataAccess;
using Retail.Object;

namespace Retail.DataLayer
{
    /// <summary>The devices of the tills, as the till's splash reads them.</summary>
    public partial class DLPOSDevice
    {
        /// <summary>The command reading a till's devices of a setting type ("%" all).</summary>
        public CommandParameter Param_Select(string store_CODE, string pos_CODE, string settingType)
        {
            CommandParameter cm = new CommandParameter("sp_PB_POSDevice_Get");
            cm.AddParameter("@Store_CODE", store_CODE);
            cm.AddParameter("@POS_CODE", pos_CODE);
            cm.AddParameter("@SettingType", settingType);
            return cm;
        }

        /// <summary>Puts each device into the till (POS unit) it belongs to.</summary>
        public void Merge(List<POSUnit> posUnitList, List<POSDevice> posDeviceList)
        {
            MergeList(posUnitList, posDeviceList, (u, d) => u.Store_CODE == d.Store_CODE && u.POS_CODE == d.POS_CODE, u => u.POSDeviceList);
        }
    }

    /// <summary>The stores, as the till's splash reads them.</summary>
    public partial class DLStore
    {
        /// <summary>Gives each store its logo.</summary>
        public void Merge(List<Store> storeList, List<StoreLogo> storeLogoList)
        {
            foreach (Store store in storeList)
            {
                StoreLogo logo = storeLogoList.Find(l => l.Store_CODE == store.Store_CODE);
                if (logo != null) store.m_StoreLogo = logo;
            }
        }
    }

    /// <summary>The promotions, as the till's splash reads them from its data set.</summary>
    public partial class DLPromotion
    {
        /// <summary>The promotions of the data set's table at the cursor (one table; the cursor stays on it).</summary>
        public List<Promotion> FillData(DataSet dataSet, ref int tableIndex)
        {
            return FillData(dataSet.Tables[tableIndex]);
        }
    }

    /// <summary>The roles, as the till's splash reads them.</summary>
    public partial class DLRolePolicy
    {
        /// <summary>Puts each menu control into its role.</summary>
        public void Merge(List<RolePolicy> rolePolicyList, List<RoleMenuControl> roleMenuControlList)
        {
            MergeList(rolePolicyList, roleMenuControlList, (r, c) => r.RoleID == c.RoleID, r => r.RoleMenuControlList);
        }
    }

    /// <summary>The business days and employee changes of the tills (PB_WORKChange).</summary>
    public class DLWORKChange : DLBase<WORKChange>
    {
        /// <summary>The row as a WORKChange.</summary>
        public WORKChange FillData(DataRow row)
        {
            DataTable table = row.Table.Clone();
            table.ImportRow(row);
            return FillData(table)[0];
        }
    }

    /// <summary>The point settings of the store (PB_PointSetting).</summary>
    public class DLPointSetting : DLBase<PointSetting>
    {
    }
}
