using System;
using System.Collections.Generic;
using System.Data;
using Retail.DataAccess;
using Retail.Object;

namespace Retail.DataLayer
{
    /// <summary>Items (PB_Item) as the BackOffice maintains them.</summary>
    public partial class DLItem : DLBase<Item>
    {
        /// <summary>The tables the item screen starts from (its code lists), by table name.</summary>
        public Dictionary<string, object> GetInitData()
        {
            return ToDictionary(NewCommand("sp_PB_Item_GetInit"));
        }

        /// <summary>An item's stock in a store and warehouse, its tables by table name.</summary>
        public Dictionary<string, object> GetInitItemInventory(string storecode, string warehousecode, string itemcode, string language)
        {
            return ToDictionary(NewCommand("sp_PB_Item_GetInitInventory", "@Store_CODE", storecode, "@Warehouse_CODE", warehousecode, "@Item_CODE", itemcode, "@Language", language));
        }

        private Dictionary<string, object> ToDictionary(CommandParameter cm)
        {
            DataSet ds = GetDataSetProc(ref cm);
            Dictionary<string, object> dict = new Dictionary<string, object>();
            foreach (DataTable table in ds.Tables)
            {
                dict[table.TableName] = table;
            }
            return dict;
        }

        public List<Item> GetDataList()
        {
            return GetDataList("%", "%", "%", "%", "%", "%", "%", "%");
        }

        public List<Item> GetDataList(string storecode, string itemtype, string categorycode, string largecategory, string middlecategory, string smallcategory, string manufacture, string searchtext)
        {
            return GetDataList(storecode, itemtype, categorycode, largecategory, middlecategory, smallcategory, manufacture, searchtext, "%");
        }

        public List<Item> GetDataList(string storecode, string itemtype, string categorycode, string largecategory, string middlecategory, string smallcategory, string manufacture, string searchtext, string warehouseCode)
        {
            return GetList("sp_PB_Item_GetList", "@Store_CODE", storecode, "@ItemType", itemtype, "@CategoryCode", categorycode, "@LargeCategory", largecategory,
                "@MiddleCategory", middlecategory, "@SmallCategory", smallcategory, "@Manufacture", manufacture, "@SearchText", searchtext, "@Warehouse_CODE", warehouseCode);
        }

        /// <summary>The items a barcode (or alias) names in a store.</summary>
        public object GetDataByBarcode(string storecode, string barcode)
        {
            return GetList("sp_PB_Item_GetByBarcode", "@Store_CODE", storecode, "@Barcode", barcode);
        }

        public object GetData(string itemcode)
        {
            return GetList("sp_PB_Item_Get", "@Item_CODE", itemcode);
        }

        public void SaveData(Item item)
        {
            SaveEntities(item, "Item");
        }

        /// <summary>A barcode no item uses yet.</summary>
        public string GenerateAutoBarcode()
        {
            CommandParameter cm = NewCommand("sp_PB_Item_GenerateAutoBarcode");
            cm.AddParameter("@Barcode", string.Empty, ParameterDirection.Output, SqlDbType.NVarChar, 50);
            ExecProc(ref cm);
            return Convert.ToString(cm["@Barcode"]);
        }

        /// <summary>The code of another item that uses the barcode (or weight code); empty when none.</summary>
        public string IsBarcodeDuplicated(string itemCode, string itemType, string barcode, string weightCode)
        {
            CommandParameter cm = NewCommand("sp_PB_Item_IsBarcodeDuplicated", "@Item_CODE", itemCode, "@ItemType", itemType, "@Barcode", barcode, "@WeightCode", weightCode);
            DataTable table = GetDataTableProc(cm);
            return table.Rows.Count > 0 ? Convert.ToString(table.Rows[0][0]) : string.Empty;
        }
    }

    /// <summary>Where items stand in the stores (PB_ItemLocation).</summary>
    public class DLItemLocation : DLBase<ItemLocation>
    {
        /// <summary>An item location, or a list of them, each saved by its RowState.</summary>
        public void SaveData(object obj)
        {
            SaveEntities(obj, "ItemLocation");
        }
    }

    /// <summary>Messages shown when items are sold (PB_ItemMessage).</summary>
    public class DLItemMessage : DLBase<ItemMessage>
    {
        public object GetData()
        {
            return GetSearchData("%");
        }

        public List<ItemMessage> GetSearchData(string searchtext)
        {
            return GetList("sp_PB_ItemMessage_Get", "@SearchText", searchtext);
        }

        public void SaveData(ItemMessage itemMessage)
        {
            SaveEntities(itemMessage, "ItemMessage");
        }
    }

    /// <summary>Prices by customer (PB_CustomerPrice).</summary>
    public class DLCustomerPrice : DLBase<CustomerPrice>
    {
        public object GetData(string storeCode, string customerCode, string itemCode)
        {
            return GetData(storeCode, customerCode, itemCode, null);
        }

        /// <summary>The prices of the items, names in the given language column.</summary>
        public object GetData(string storeCode, string customerCode, string itemCode, string language)
        {
            return GetList("sp_PB_CustomerPrice_Get", "@Store_CODE", storeCode, "@Customer_CODE", customerCode, "@Item_CODE", itemCode, "@Language", language);
        }

        /// <summary>The prices of the items a search text (code, name or barcode) finds.</summary>
        public List<CustomerPrice> GetDataList(string storeCode, string customerCode, string itemparam, string language)
        {
            return GetList("sp_PB_CustomerPrice_GetList", "@Store_CODE", storeCode, "@Customer_CODE", customerCode, "@ItemParam", itemparam, "@Language", language);
        }

        public void SaveData(List<CustomerPrice> customerPriceList)
        {
            SaveEntities(customerPriceList, "CustomerPrice");
        }
    }
}
