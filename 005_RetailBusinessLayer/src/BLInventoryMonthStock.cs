/*
 * Passes month-stock queries and saves to a new DLInventoryMonthStock created on each call.
 * ChangeObject converts edited optimal-level rows into month-stock rows. Each
 * InventoryOptimalLevel marked Modify becomes thirteen ItemMonthStock rows, one per month column
 * from 0 to 12, all for the given store and all marked Modify. Those rows are returned as plain
 * objects, and this class keeps no list of them. NewItem throws NotImplementedException.
 */
using Retail.DataLayer;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Retail.Object;

namespace Retail.BusinessLayer
{
    public class BLInventoryMonthStock : IBizLayer
    {
        public object GetData()
        {
            try {
                DLInventoryMonthStock dlInventoryMonthStock = new DLInventoryMonthStock();

                // All eight filters are sent as empty strings; what an empty filter selects is
                // decided in the data layer.
                return dlInventoryMonthStock.GetData(string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty);
            }
            catch
            {
                throw;
            }
        }

        public object GetData(string storeCode, string itemcode, string itemgroup, string inventorymonth, string largecategory, string middlecategory, string smallcategory, string manufacture)
        {
            try {
                DLInventoryMonthStock dlInventoryMonthStock = new DLInventoryMonthStock();
                return dlInventoryMonthStock.GetData(storeCode, itemcode, itemgroup, inventorymonth, largecategory, middlecategory, smallcategory, manufacture);
            }
            catch
            {
                throw;
            }
        }

        public void SaveData(object obj)
        {

            try
            {
                DLInventoryMonthStock dlInventoryMonthStock = new DLInventoryMonthStock();
                dlInventoryMonthStock.SaveData(obj);
            }
            catch
            {
                throw;
            }
        }

        public object NewItem()
        {
            throw new NotImplementedException();
        }

        public List<ItemMonthStock> ChangeObject(object obj, string storeCode)
        {
            try
            {
                // A null or non-matching obj gives null here, and the ForEach call then throws
                // NullReferenceException.
                List<InventoryOptimalLevel> changeitems = obj as List<InventoryOptimalLevel>;
                List<ItemMonthStock> items = new List<ItemMonthStock>();
                // Captured by the delegate below. Every case from 0 to 12 assigns it before use,
                // so no month inherits another's value.
                string qty = "0";
                changeitems.ForEach(delegate(InventoryOptimalLevel inventoryOptimalLevel)
                {
                    // Rows in any other state produce no output, so a list with no modified rows
                    // returns an empty list.
                    if (inventoryOptimalLevel.RowState == E_RowState.Modify)
                    {
                        // Runs 13 times, 0 through 12 inclusive, one pass per InventoryMonthN
                        // property.
                        for (int i = 0; i <= 12; i++)
                        {
                            switch (i)
                            {
                                case 0:
                                    qty = inventoryOptimalLevel.InventoryMonth0;
                                    break;
                                case 1:
                                    qty = inventoryOptimalLevel.InventoryMonth1;
                                    break;
                                case 2:
                                    qty = inventoryOptimalLevel.InventoryMonth2;
                                    break;
                                case 3:
                                    qty = inventoryOptimalLevel.InventoryMonth3;
                                    break;
                                case 4:
                                    qty = inventoryOptimalLevel.InventoryMonth4;
                                    break;
                                case 5:
                                    qty = inventoryOptimalLevel.InventoryMonth5;
                                    break;
                                case 6:
                                    qty = inventoryOptimalLevel.InventoryMonth6;
                                    break;
                                case 7:
                                    qty = inventoryOptimalLevel.InventoryMonth7;
                                    break;
                                case 8:
                                    qty = inventoryOptimalLevel.InventoryMonth8;
                                    break;
                                case 9:
                                    qty = inventoryOptimalLevel.InventoryMonth9;
                                    break;
                                case 10:
                                    qty = inventoryOptimalLevel.InventoryMonth10;
                                    break;
                                case 11:
                                    qty = inventoryOptimalLevel.InventoryMonth11;
                                    break;
                                case 12:
                                    qty = inventoryOptimalLevel.InventoryMonth12;
                                    break;
                            }
                            ItemMonthStock item = new ItemMonthStock();
                            item.Store_CODE = storeCode;
                            item.Item_CODE = inventoryOptimalLevel.Item_CODE;
                            // PadLeft makes two digits: 0 becomes "00", 7 becomes "07" and 12
                            // stays "12".
                            item.InventoryMonth = string.Format("{0}", i.ToString().PadLeft(2, '0'));
                            // Quantities are copied as strings; no numeric parsing or check
                            // happens here.
                            item.InventoryQty = qty;

                            // Only the month "00" row carries ReorderQty; the other twelve keep
                            // the type's default.
                            if (i == 0)
                            {
                                item.ReorderQty = inventoryOptimalLevel.ReorderQty;
                            }

                            item.RowState = E_RowState.Modify;
                            // Example: two input rows, one Modify and one None, give 13 items, all
                            // for the Modify row's Item_CODE.
                            items.Add(item);
                        }
                    }

                });

                return items;

            }
            catch
            {
                throw;
            }
        }
    }
}
