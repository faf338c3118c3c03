using System.Collections.Generic;
using System.Data;
using Retail.DataAccess;
using Retail.Object;

namespace Retail.DataLayer
{
    /// <summary>The stock of items by store (PB_Inventory).</summary>
    public class DLInventory : CDataLayerBase
    {
    }

    /// <summary>Items whose stock is below their optimal level.</summary>
    public class DLInventoryShortage : CDataLayerBase
    {
        public DataTable GetData(string storeCode, string itemCode, string largeCategory, string middleCategory, string smallCategory)
        {
            return GetDataTableProc(NewCommand("sp_PB_InventoryShortage_Get", "@Store_CODE", storeCode, "@Item_CODE", itemCode,
                "@LargeCategory", largeCategory, "@MiddleCategory", middleCategory, "@SmallCategory", smallCategory));
        }
    }

    /// <summary>Stock moves (PB_InventoryTrans) with their lines (PB_InventoryTransDetail) and serial numbers.</summary>
    public class DLInventoryTrans : DLBase<InventoryTrans>
    {
        /// <summary>The move of the given one's store, date and number, read again with its lines.</summary>
        public InventoryTrans GetData(InventoryTrans inventoryTrans)
        {
            CommandParameter cm = NewCommand("sp_PB_InventoryTrans_Get", "@Store_CODE", inventoryTrans.Store_CODE, "@HDATE", inventoryTrans.HDATE, "@HNO", inventoryTrans.HNO);
            return GetWithLines<InventoryTransDetail>(cm, inventoryTrans, (h, lines) => h.InventoryTransDetailList = lines);
        }

        /// <summary>
        /// Saves the move, then its lines and their serial numbers, each by its RowState; a new move
        /// takes the HNO the database gave it, and its new lines with it.
        /// </summary>
        public void SaveData(InventoryTrans inventoryTrans)
        {
            CommandParameter header = null;
            ExecuteSave(inventoryTrans, "sp_PB_InventoryTrans_Insert", "sp_PB_InventoryTrans_Update", "sp_PB_InventoryTrans_Delete", cm =>
            {
                AddParameters(cm, inventoryTrans);
                if (inventoryTrans.RowState == E_RowState.Added) cm.GetParameter("@HNO").Direction = ParameterDirection.InputOutput;
                header = cm;
            });
            object hno = header?["@HNO"];
            if (hno != null && hno != System.DBNull.Value) inventoryTrans.HNO = hno.ToString();
            foreach (InventoryTransDetail detail in new List<InventoryTransDetail>(inventoryTrans.InventoryTransDetailList))
            {
                if (detail.RowState == E_RowState.Added)
                {
                    detail.HDATE = inventoryTrans.HDATE;
                    detail.HNO = inventoryTrans.HNO;
                }
                SaveEntities(detail, "InventoryTransDetail");
                SaveEntities(detail.SerialItemTransactionList, "SerialItemTransaction");
                if (detail.RowState == E_RowState.None)
                {
                    inventoryTrans.InventoryTransDetailList.Remove(detail);
                }
            }
        }

        /// <summary>The command setting the state of a move alone.</summary>
        public CommandParameter sp_InventoryTrans_StateUpdate(InventoryTrans inventoryTrans)
        {
            return NewCommand("sp_PB_InventoryTrans_StateUpdate", "@Store_CODE", inventoryTrans.Store_CODE, "@HDATE", inventoryTrans.HDATE,
                "@HNO", inventoryTrans.HNO, "@State", inventoryTrans.State);
        }
    }

    /// <summary>Stock adjustments (counts, losses) as registered.</summary>
    public class DLInventoryAdjustmentRegister : DLBase<InventoryTrans>
    {
        public DataTable GetData(string storeCode, string startDate, string endDate, string type)
        {
            return GetDataTableProc(NewCommand("sp_PB_InventoryAdjustmentRegister_Get", "@Store_CODE", storeCode, "@StartDate", startDate, "@EndDate", endDate, "@Type", type));
        }

        /// <summary>The adjustment kinds of a bill section, named in the given language column.</summary>
        public DataTable GetData(string storeCode, string languageFieldName, object billSection)
        {
            return GetDataTableProc(NewCommand("sp_PB_InventoryAdjustmentRegister_GetBillSection", "@Store_CODE", storeCode, "@LanguageField", languageFieldName, "@BillSection", billSection));
        }

        /// <summary>An adjustment (a move with its lines).</summary>
        public void SaveData(object obj)
        {
            new DLInventoryTrans { AccessLayer = AccessLayer }.SaveData((InventoryTrans)obj);
        }
    }

    /// <summary>The stock items should hold month by month (PB_ItemMonthStock).</summary>
    public class DLInventoryMonthStock : DLBase<ItemMonthStock>
    {
        public DataTable GetData(string storeCode, string itemcode, string itemgroup, string inventorymonth, string largecategory, string middlecategory, string smallcategory, string manufacture)
        {
            return GetDataTableProc(NewCommand("sp_PB_ItemMonthStock_Get", "@Store_CODE", storeCode, "@Item_CODE", itemcode, "@ItemGroup", itemgroup,
                "@InventoryMonth", inventorymonth, "@LargeCategory", largecategory, "@MiddleCategory", middlecategory, "@SmallCategory", smallcategory, "@Manufacture", manufacture));
        }

        /// <summary>A list of ItemMonthStock rows, each saved by its RowState.</summary>
        public void SaveData(object obj)
        {
            SaveEntities(obj, "ItemMonthStock");
        }
    }

    /// <summary>Batches of items and their expiry dates (PB_BatchExpiry).</summary>
    public class DLBatchExpiry : DLBase<BatchExpiry>
    {
        public CommandParameter sp_BatchNo_Get()
        {
            return sp_BatchNo_Get("%", "%");
        }

        public CommandParameter sp_BatchNo_Get(string itemCode, string storeCode)
        {
            return NewCommand("sp_PB_BatchNo_Get", "@Item_CODE", itemCode, "@Store_CODE", storeCode);
        }

        /// <summary>The batches of an item in a store.</summary>
        public List<BatchExpiry> GetData(string itemCode, string storeCode)
        {
            return GetList(sp_BatchNo_Get(itemCode, storeCode));
        }
    }

    /// <summary>Items' settings by store (PB_StoreItem).</summary>
    public partial class DLStoreItem : DLBase<StoreItem>
    {
        public object GetData(string storecode, string itemcode, string itemgroup, string largecategory, string middlecategory, string smallcategory,
            string manufacture, string quicksearchfield, string quicksearchtext)
        {
            return GetList("sp_PB_StoreItem_Get", "@Store_CODE", storecode, "@Item_CODE", itemcode, "@ItemGroup", itemgroup, "@LargeCategory", largecategory,
                "@MiddleCategory", middlecategory, "@SmallCategory", smallcategory, "@Manufacture", manufacture, "@QuickSearchField", quicksearchfield, "@QuickSearchText", quicksearchtext);
        }

        public void SaveData(List<StoreItem> storeItemList)
        {
            SaveEntities(storeItemList, "StoreItem");
        }
    }

    /// <summary>Serial numbers of items in stock (PB_SerialItem).</summary>
    public class DLSerialItem : DLBase<SerialItem>
    {
        public List<SerialItem> GetData(string storeCode, string itemCode, string warehouseCode)
        {
            return GetList("sp_PB_SerialItem_Get", "@Store_CODE", storeCode, "@Item_CODE", itemCode, "@Warehouse_CODE", warehouseCode);
        }
    }

    /// <summary>Serial numbers moved by bills (PB_SerialItemTransaction).</summary>
    public class DLSerialItemTransaction : DLBase<SerialItemTransaction>
    {
        public List<SerialItemTransaction> GetData_Search(string storeCode, string itemCode, string warehouseCode, string serialNo, string status, string billSection, string billNumber)
        {
            return GetList("sp_PB_SerialItemTransaction_Search", "@Store_CODE", storeCode, "@Item_CODE", itemCode, "@Warehouse_CODE", warehouseCode,
                "@SerialNo", serialNo, "@Status", status, "@BillSection", billSection, "@BillNumber", billNumber);
        }
    }
}
