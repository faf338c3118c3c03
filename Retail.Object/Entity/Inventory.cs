/*
 * Models stock moves: an InventoryTrans header owns its InventoryTransDetail lines, and each line
 * owns its own batches and serial-number moves. BatchExpiry, InventoryOptimalLevel, ItemMonthStock
 * and StoreItem hold per-item stock and price settings. Every type is a plain property bag with no
 * behaviour, so callers do all loading, checking and arithmetic. Most numbers are held as strings
 * and must be parsed before use.
 */
using System;
using System.Collections.Generic;

namespace Retail.Object
{
    /// <summary>PB_InventoryTrans: a stock move between stores or warehouses (BillSection "83" transfer, "82" warehouse move).</summary>
    public class InventoryTrans : EntityBase
    {
        public string Store_CODE { get; set; }
        public string StoreName { get; set; }
        public string HDATE { get; set; }
        public string HNO { get; set; }
        public string FormatHDATE { get; set; }
        public string BillSection { get; set; }
        public string BillSectionValue { get; set; }
        public string State { get; set; }
        public string Status { get; set; }
        public string Warehouse_CODE { get; set; }
        public string AfterStore_CODE { get; set; }
        public string AfterStoreName { get; set; }
        public string AfterWarehouse_CODE { get; set; }
        public string AfterWareHouseName { get; set; }
        public string CurrentStoreCode { get; set; }
        public string CurrentStoreName { get; set; }
        public string TargetStoreName { get; set; }
        public string TargetWareHouseName { get; set; }

        /// <summary>
        /// Starts as an empty list, so a new header can take lines without a null check. The setter
        /// can still replace it, including with null.
        /// </summary>
        public List<InventoryTransDetail> InventoryTransDetailList { get; set; } = new List<InventoryTransDetail>();
    }

    /// <summary>PB_InventoryTransDetail: a line of a stock move.</summary>
    public class InventoryTransDetail : EntityBase
    {
        /// <summary>
        /// Each line carries its own copies of the header's Store_CODE, HDATE, HNO and BillSection.
        /// Nothing here keeps them in step, so changing a header's keys means updating every line
        /// as well.
        /// </summary>
        public string Store_CODE { get; set; }
        public string StoreName { get; set; }
        public string HDATE { get; set; }
        public string HNO { get; set; }
        public string SNO { get; set; }
        public string BillNumber { get; set; }
        public string BillSection { get; set; }
        public string IOType { get; set; }
        public string State { get; set; }
        public string Warehouse_CODE { get; set; }
        public string AfterStore_CODE { get; set; }
        public string AfterWarehouse_CODE { get; set; }
        public string AfterWareHouseName { get; set; }
        public string Item_CODE { get; set; }
        public string ItemName { get; set; }
        public string ItemType { get; set; }
        public string Barcode { get; set; }
        public string Standard { get; set; }
        public string UnitName { get; set; }
        public string SerialMultiSection { get; set; }
        /// <summary>
        /// Prices and quantities on a line (Cost, OutPrice, TotalQTY, ApplyQty and the rest) are
        /// strings. Any sum or comparison has to convert them first.
        /// </summary>
        public string Cost { get; set; }
        public string OutPrice { get; set; }
        public string DESC1 { get; set; }
        public string DESC2 { get; set; }
        public string DESC3 { get; set; }
        public string ExpiryAddReceiving { get; set; }
        public string SystemInventory { get; set; }
        public string MemberQty { get; set; }
        public string TotalQTY { get; set; }
        public string ApplyQty { get; set; }
        public string CheckInventory { get; set; }
        public string QtyCheck { get; set; }
        public string Note { get; set; }

        /// <summary>
        /// Both lists start empty, like the header's line list, so each detail can take batches and
        /// serial moves at once.
        /// </summary>
        public List<BatchExpiry> Batches { get; set; } = new List<BatchExpiry>();
        public List<SerialItemTransaction> SerialItemTransactionList { get; set; } = new List<SerialItemTransaction>();
    }

    /// <summary>PB_BatchExpiry: a batch of an item in a store and the date it expires.</summary>
    public class BatchExpiry : EntityBase
    {
        public string Store_CODE { get; set; }
        public string Item_CODE { get; set; }
        /// <summary>
        /// Unlike most columns in this file, BatchNo is an int and ExpiryDate a DateTime. An
        /// ExpiryDate that is never set stays DateTime.MinValue rather than null.
        /// </summary>
        public int BatchNo { get; set; }
        public DateTime ExpiryDate { get; set; }
        public string Qty { get; set; }
    }

    /// <summary>The stock an item should hold, month by month (InventoryMonth0..12), and its reorder quantity.</summary>
    public class InventoryOptimalLevel : EntityBase
    {
        public string Item_CODE { get; set; }
        /// <summary>
        /// Thirteen columns, InventoryMonth0 to InventoryMonth12, hold the levels side by side in
        /// one row. ItemMonthStock holds one month per row instead.
        /// </summary>
        public string InventoryMonth0 { get; set; }
        public string InventoryMonth1 { get; set; }
        public string InventoryMonth2 { get; set; }
        public string InventoryMonth3 { get; set; }
        public string InventoryMonth4 { get; set; }
        public string InventoryMonth5 { get; set; }
        public string InventoryMonth6 { get; set; }
        public string InventoryMonth7 { get; set; }
        public string InventoryMonth8 { get; set; }
        public string InventoryMonth9 { get; set; }
        public string InventoryMonth10 { get; set; }
        public string InventoryMonth11 { get; set; }
        public string InventoryMonth12 { get; set; }
        public string ReorderQty { get; set; }
    }

    /// <summary>PB_ItemMonthStock: the stock an item should hold in a store in one month.</summary>
    public class ItemMonthStock : EntityBase
    {
        public string Store_CODE { get; set; }
        public string Item_CODE { get; set; }
        /// <summary>
        /// The month is a string column, so it is matched as text.
        /// </summary>
        public string InventoryMonth { get; set; }
        public string InventoryQty { get; set; }
        public string ReorderQty { get; set; }
    }

    /// <summary>PB_StoreItem: an item's settings in one store.</summary>
    public class StoreItem : EntityBase
    {
        public string Store_CODE { get; set; }
        public string Item_CODE { get; set; }
        /// <summary>The store's own out price of the item.</summary>
        public string OutPrice { get; set; }
    }
}
