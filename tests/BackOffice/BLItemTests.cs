/*
 * Exercises the BackOffice item screens against the database returned by SignIn. It covers items,
 * categories and their groups, key panels, store and customer prices, batches, serial numbers,
 * item locations, messages and the short-stock list. Test rows are keyed by T12 codes or names.
 * Clear deletes a table's T12- rows by Item_CODE, and AddItems inserts bare items priced 2.00 for
 * the price and stock tests. Rows that other jobs would normally write are inserted with SQL, the
 * BL under test then reads or saves them, and most results are checked through a new BL instance
 * or a direct query.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Retail.BusinessLayer;
using Retail.DataAccess;
using Retail.Object;
using Retail.Util;
using Xunit;
using static Retail.Tests.BackOffice.BLBaseCodeTests;

namespace Retail.Tests.BackOffice
{
    /// <summary>
    /// The BackOffice's item screens through BLItem and the facades of what hangs on items, against
    /// the local MariaDB. Rows the receiving and stock jobs would store (stock, batches, serial
    /// numbers, month stock) are written here directly.
    /// </summary>
    public class BLItemTests
    {
        /// <summary>
        /// Every table passed in must have an Item_CODE column. Table names are joined into the SQL
        /// text as given, while the LIKE 'T12-%' filter keeps the delete to test rows.
        /// </summary>
        private static IAccessLayer Clear(params string[] tables)
        {
            IAccessLayer db = SignIn();
            foreach (string table in tables)
            {
                Sql(db, "DELETE FROM " + table + " WHERE Item_CODE LIKE 'T12-%'");
            }
            return db;
        }

        private static void AddItems(IAccessLayer db, params string[] codes)
        {
            foreach (string code in codes)
            {
                // Each item gets only a code, the name "Item " plus its code, and OutPrice 2.00.
                // The store-price test expects that 2.00 back for every item, and the
                // customer-price test searches by the generated name.
                Sql(db, "INSERT INTO PB_Item (Item_CODE, ItemName, OutPrice) VALUES (@Item_CODE, @ItemName, '2.00')", "@Item_CODE", code, "@ItemName", "Item " + code);
            }
        }

        [Fact]
        public void ItemsAreSavedCopiedListedFoundByBarcodeAndChanged()
        {
            IAccessLayer db = Clear("PB_Item", "PB_Inventory");
            var bl = new BLItem();
            // The regex expects 13 digits starting with 2. After apple is saved with this barcode,
            // a second call is expected to return a different one.
            string barcode = bl.CreateAutoBarcode();
            Assert.Matches("^2[0-9]{12}$", barcode);
            var apple = (Item)bl.NewItem();
            apple.Item_CODE = "T12-A1";
            apple.ItemName = "T12 Apple";
            apple.ItemType = "I0100";
            apple.Barcode = barcode;
            apple.OutPrice = "1.99";
            apple.OpenPrice = true;
            bl.SaveData(apple);
            // CopyNew carries over apple's fields. That is why pear, given only a new code, name
            // and barcode, is expected to keep OpenPrice true and a price of 1.99.
            Item pear = bl.CopyNew(apple);
            pear.Item_CODE = "T12-A2";
            pear.ItemName = "T12 Pear";
            pear.Barcode = "T12-8801";
            bl.SaveData(pear);
            // Stock is written straight into warehouse 01, so the listing below is expected to
            // show InventoryQty 5 for apple.
            Sql(db, "INSERT INTO PB_Inventory (Store_CODE, Warehouse_CODE, Item_CODE, Qty) VALUES ('1000', '01', 'T12-A1', 5)");

            var screen = new BLItem();
            // With '%' in the filter positions and the "T12 " text, both items are expected back
            // in code order.
            List<Item> items = screen.GetDataList("1000", "%", "%", "%", "%", "%", "%", "T12 ");
            Assert.Equal(new[] { "T12-A1", "T12-A2" }, items.Select(i => i.Item_CODE));
            Assert.Equal(5m, ConvertUtil.Instance.ToDecimal(items[0].InventoryQty));
            Assert.Equal("1", items[0].PublicItem);
            Assert.True(items[1].OpenPrice);
            Assert.Equal("1.99", items[1].StoreOutPrice);
            var scan = new BLItem();
            Assert.Equal("T12-A1", scan.GetDataList("1000", barcode).Single().Item_CODE);
            // GetDuplicatedBarcode names another item that already holds the barcode. Asked for
            // T12-A2 it returns T12-A1. Asked for T12-A1 it returns "", because an item's own
            // barcode does not count as a duplicate.
            Assert.Equal("T12-A1", scan.GetDuplicatedBarcode("T12-A2", "I0100", barcode, ""));
            Assert.Equal("", scan.GetDuplicatedBarcode("T12-A1", "I0100", barcode, ""));
            Assert.NotEqual(barcode, scan.CreateAutoBarcode());
            // GetInitItemInventory returns a dictionary with a single DataTable, whose first row
            // carries the 5 inserted above.
            Assert.Equal(5m, ConvertUtil.Instance.ToDecimal(((DataTable)scan.GetInitItemInventory("1000", "%", "T12-A1", "English").Values.Single()).Rows[0]["InventoryQty"]));
            Assert.Equal(3, scan.GetInitData().Count);

            Item changed = items[1];
            changed.ItemName = "T12 Nashi";
            changed.RowState = E_RowState.Update;
            screen.SaveData(changed);
            Assert.Equal("T12 Nashi", ((Item)new BLItem().GetData("T12-A2")).ItemName);
            changed.RowState = E_RowState.Delete;
            // Deleting an item through SaveData is expected to throw JalvaNiaException.
            Assert.Throws<JalvaNiaException>(() => screen.SaveData(changed));
        }

        [Fact]
        public void CategoriesAndGroupsAreSavedReadBackRenamedAndDeleted()
        {
            IAccessLayer db = SignIn();
            // Categories are matched by Name and groups by CategoryItemName, both using the "T12 "
            // prefix.
            Sql(db, "DELETE FROM PB_ItemCategory WHERE Name LIKE 'T12 %'");
            Sql(db, "DELETE FROM PB_CategoryItem WHERE CategoryItemName LIKE 'T12 %'");

            var bl = new BLItemCategory();
            bl.GetData();
            ((ItemCategory)bl.NewItemCatergory("1")).Name = "T12 Fruit";
            ((ItemCategory)bl.NewItem()).Name = "T12 Vegetables";
            // NewItem with a string adds a group under that name. NewItemCatergory("1") and
            // NewItem() add categories, and the first is expected to read back with ViewSection
            // "1". One SaveData writes all four.
            bl.NewItem("T12 Fresh");
            bl.NewItem("T12 Frozen");
            bl.SaveData();

            var groups = (List<CategoryItem>)new BLItemCategory().GetData();
            Assert.Equal(new[] { "T12 Fresh", "T12 Frozen" }, groups.Where(g => g.CategoryItemName.StartsWith("T12 ")).Select(g => g.CategoryItemName));
            // The categories are read from the shared VarObject.g_CategoryInfo list that GetData
            // fills. GetData's return value holds the groups, not the categories.
            List<ItemCategory> categories = VarObject.g_CategoryInfo.m_ItemCategoryList.FindAll(c => c.Name.StartsWith("T12 "));
            Assert.Equal("1", categories.Single(c => c.Name == "T12 Fruit").ViewSection);

            ItemCategory fruit = categories.Single(c => c.Name == "T12 Fruit");
            fruit.Name = "T12 Fruits";
            fruit.RowState = E_RowState.Modified;
            categories.Single(c => c.Name == "T12 Vegetables").RowState = E_RowState.Deleted;
            // A new BLItemCategory saves the rename and the deletion, so the pending changes live
            // in the shared g_CategoryInfo list rather than in a BL instance.
            new BLItemCategory().SaveData();

            new BLItemCategory().GetData();
            Assert.Equal(new[] { "T12 Fruits" }, VarObject.g_CategoryInfo.m_ItemCategoryList.Where(c => c.Name.StartsWith("T12 ")).Select(c => c.Name));
        }

        [Fact]
        public void KeyPanelsAreSavedReadBySectionCopiedAndDeleted()
        {
            IAccessLayer db = SignIn();
            Sql(db, "DELETE FROM PB_POSShortCut WHERE ShortCutCode LIKE 'T12-%'");

            var bl = new BLPLU();
            // NewItem takes the control type. Only the button panel gets layout XML in
            // ShortCutClass, and both panels are saved in one call.
            var keys = (POSShortCut)bl.NewItem(E_ControlType.POSButton);
            keys.ShortCutCode = "T12-F1";
            keys.Name = "T12 keys";
            keys.ShortCutClass = "<POSShortCutLayout />";
            var menu = (POSShortCut)bl.NewItem(E_ControlType.POSMenu);
            menu.ShortCutCode = "T12-M1";
            menu.Name = "T12 menu";
            bl.SaveData(new List<POSShortCut> { keys, menu });

            var screen = new BLPLU();
            List<POSShortCut> buttons = ((List<POSShortCut>)screen.GetData(E_ControlType.POSButton)).FindAll(p => p.ShortCutCode.StartsWith("T12-"));
            Assert.Equal("<POSShortCutLayout />", buttons.Single().ShortCutClass);
            screen.GetData();
            // GetPOSShortCut looks the code up in the list that screen.GetData() has just loaded.
            // The menu panel is expected to land in section "M".
            Assert.Equal("M", screen.GetPOSShortCut("T12-M1").ShortCutSection);
            // The panel returned by CopyData keeps T12-F1's code, and it is saved as Modified. The
            // final read therefore expects one updated row, not a new one, once the menu is
            // deleted.
            POSShortCut copy = screen.CopyData("T12-F1");
            Assert.Equal("T12 keys", copy.Name);

            copy.Name = "T12 till keys";
            copy.RowState = E_RowState.Modified;
            screen.SaveData(copy);
            POSShortCut gone = screen.GetPOSShortCut("T12-M1");
            gone.RowState = E_RowState.Deleted;
            screen.SaveData(gone);
            var stored = ((List<POSShortCut>)new BLPLU().GetData()).FindAll(p => p.ShortCutCode.StartsWith("T12-"));
            Assert.Equal(new[] { "T12 till keys" }, stored.Select(p => p.Name));
        }

        [Fact]
        public void StorePricesAreListedForEveryItemAndKept()
        {
            IAccessLayer db = Clear("PB_Item", "PB_StoreItem");
            AddItems(db, "T12-S1", "T12-S2");

            var bl = new BLStoreItem();
            // The PB_StoreItem rows were cleared, yet both items are expected in the list, each at
            // its item price of 2.00.
            var prices = (List<StoreItem>)bl.GetData("1000", "%", "%", "%", "%", "%", "%", "Item_CODE", "T12-S");
            Assert.Equal(new[] { 2m, 2m }, prices.Select(p => ConvertUtil.Instance.ToDecimal(p.OutPrice)));
            prices[0].OutPrice = "1.50";
            prices[0].RowState = E_RowState.Modified;
            prices[1].OutPrice = "3.00";
            prices[1].RowState = E_RowState.Modified;
            bl.SaveData(prices);
            prices[0].RowState = E_RowState.Deleted;
            // Deleting S1's store price is expected to bring back the item's own 2.00, while S2
            // keeps 3.00. That gives 2.00 and 3.00 in ItemName order.
            bl.SaveData(new List<StoreItem> { prices[0] });

            var stored = (List<StoreItem>)new BLStoreItem().GetData("1000", "T12-S%", "%", "%", "%", "%", "%", "ItemName", "");
            Assert.Equal(new[] { "2.00", "3.00" }, stored.Select(p => p.OutPrice));
        }

        [Fact]
        public void CustomerPricesAreSavedFoundChangedAndDeleted()
        {
            IAccessLayer db = Clear("PB_Item", "PB_CustomerPrice");
            AddItems(db, "T12-C1", "T12-C2");

            var bl = new BLCustomerPrice();
            // Both rows go in as Added, priced 1.75 for customer T12-CUST.
            bl.SaveData(new[] { "T12-C1", "T12-C2" }.Select(code => new CustomerPrice
            {
                Store_CODE = "1000", Customer_CODE = "T12-CUST", Item_CODE = code, Price = "1.75", RowState = E_RowState.Added,
            }).ToList());

            var prices = (List<CustomerPrice>)bl.GetData("1000", "T12-CUST", "%");
            Assert.Equal(new[] { "T12-C1", "T12-C2" }, prices.Select(p => p.Item_CODE));
            // GetDataList searches by item name, so "Item T12-C2", the name from AddItems, matches
            // only T12-C2.
            Assert.Equal("T12-C2", ((List<CustomerPrice>)bl.GetDataList("1000", "T12-CUST", "Item T12-C2", "English")).Single().Item_CODE);
            prices[0].Price = "1.60";
            prices[0].RowState = E_RowState.Modified;
            prices[1].RowState = E_RowState.Deleted;
            // One save holds mixed row states: the first row is modified to 1.60 and the second
            // deleted, so a single row at 1.60 is expected to remain.
            bl.SaveData(prices);

            var stored = (List<CustomerPrice>)new BLCustomerPrice().GetData("1000", "T12-CUST", "%", "English");
            Assert.Equal("1.60", stored.Single().Price);
        }

        [Fact]
        public void BatchesOfAnItemAreReadWithTheirExpiryDates()
        {
            IAccessLayer db = Clear("PB_BatchExpiry");
            Sql(db, "INSERT INTO PB_BatchExpiry (Store_CODE, Item_CODE, BatchNo, ExpiryDate, Qty) VALUES ('1000', 'T12-B1', 1, '2027-01-31', 4), ('1000', 'T12-B1', 2, '2027-03-31', 6)");

            // The item code comes first and the store second here, the reverse of the store-first
            // order used by most of these BLs.
            var batches = (List<BatchExpiry>)new BLBatchExpiry().GetData("T12-B1", "1000");
            Assert.Equal(new[] { 1, 2 }, batches.Select(b => b.BatchNo));
            Assert.Equal(new DateTime(2027, 3, 31), batches[1].ExpiryDate);
            Assert.Equal(6m, ConvertUtil.Instance.ToDecimal(batches[1].Qty));
            // GetData with no arguments is expected to return every stored batch, two of them for
            // T12-B1.
            Assert.Equal(2, ((List<BatchExpiry>)new BLBatchExpiry().GetData()).Count(b => b.Item_CODE == "T12-B1"));
        }

        [Fact]
        public void SerialNumbersOfAnItemInAWarehouseAreRead()
        {
            IAccessLayer db = Clear("PB_SerialItem");
            // SN-002 is inserted before SN-001, and SN-003 goes into warehouse 02. The read for
            // warehouse 01 is expected to sort the first two by serial number and leave out the
            // third.
            Sql(db, "INSERT INTO PB_SerialItem (Store_CODE, Warehouse_CODE, Item_CODE, SerialNo) VALUES ('1000', '01', 'T12-N1', 'SN-002'), ('1000', '01', 'T12-N1', 'SN-001'), ('1000', '02', 'T12-N1', 'SN-003')");

            var serials = (List<SerialItem>)new BLSerialItem().GetData("1000", "T12-N1", "01");
            Assert.Equal(new[] { "SN-001", "SN-002" }, serials.Select(s => s.SerialNo));
        }

        [Fact]
        public void ItemLocationsAreSavedMovedAndDeleted()
        {
            IAccessLayer db = Clear("PB_ItemLocation");
            var bl = new BLItemLocation();
            var locations = new List<ItemLocation>
            {
                new ItemLocation { Store_CODE = "1000", Item_CODE = "T12-L1", Location = "Aisle 1", RowState = E_RowState.Added },
                new ItemLocation { Store_CODE = "1000", Item_CODE = "T12-L2", Location = "Aisle 2", RowState = E_RowState.Added },
            };
            bl.SaveData(locations);
            locations[0].Location = "Aisle 3";
            locations[0].RowState = E_RowState.Modified;
            locations[1].RowState = E_RowState.Deleted;
            // The same objects are saved a second time, now marked Modified and Deleted, so one
            // save applies both an update and a delete.
            bl.SaveData(locations);

            CommandParameter cm = new CommandParameter("SELECT Item_CODE, Location FROM PB_ItemLocation WHERE Item_CODE LIKE 'T12-%'");
            DataTable stored = db.GetSqlParam(ref cm).Tables[0];
            // The rows are joined with ";", so the expected string shows that exactly one row
            // remains.
            Assert.Equal("T12-L1 Aisle 3", string.Join(";", stored.Rows.Cast<DataRow>().Select(r => r[0] + " " + r[1])));
        }

        [Fact]
        public void ItemMessagesAreSavedSearchedChangedAndDeleted()
        {
            IAccessLayer db = SignIn();
            Sql(db, "DELETE FROM PB_ItemMessage WHERE MessageCode LIKE 'T12-%'");
            var bl = new BLItemMessage();
            bl.GetData();
            foreach (string code in new[] { "T12-1", "T12-2" })
            {
                var message = (ItemMessage)bl.NewItem();
                message.MessageCode = code;
                message.Message = "Check the age " + code;
                bl.SaveData(message);
            }

            var screen = new BLItemMessage();
            screen.GetData();
            // Both messages are expected in code order. Below, one is saved as Update and the
            // other as Delete, each in its own SaveData call.
            List<ItemMessage> found = screen.GetSearchData("T12-");
            Assert.Equal(new[] { "T12-1", "T12-2" }, found.Select(m => m.MessageCode));
            found[0].Message = "Ask for ID";
            found[0].RowState = E_RowState.Update;
            screen.SaveData(found[0]);
            found[1].RowState = E_RowState.Delete;
            screen.SaveData(found[1]);

            Assert.Equal(new[] { "Ask for ID" }, new BLItemMessage().GetSearchData("T12-").Select(m => m.Message));
        }

        [Fact]
        public void ItemsBelowThisMonthsLevelElseTheBaseLevelAreShort()
        {
            IAccessLayer db = Clear("PB_Item", "PB_Inventory", "PB_ItemMonthStock");
            AddItems(db, "T12-V1", "T12-V2");
            Sql(db, "INSERT INTO PB_Inventory (Store_CODE, Warehouse_CODE, Item_CODE, Qty) VALUES ('1000', '01', 'T12-V1', 2), ('1000', '01', 'T12-V2', 10)");
            // V1 has 2 in stock, a base ('00') level of 3 and a current-month level of 5. The
            // month level wins, so 5 - 2 = 3 is short; the base level would have given 3 - 2 = 1.
            // V2 has no row for this month, so its base level of 5 applies. With 10 in stock, V2
            // is not short, which leaves exactly one row.
            Sql(db, "INSERT INTO PB_ItemMonthStock (Store_CODE, Item_CODE, InventoryMonth, InventoryQty, ReorderQty) VALUES ('1000', 'T12-V1', '00', 3, 12), ('1000', 'T12-V1', DATE_FORMAT(CURDATE(), '%m'), 5, 0), ('1000', 'T12-V2', '00', 5, 12)");

            var shortage = (DataTable)new BLInventory().GetData("1000", "T12-V%", "%", "%", "%");
            DataRow row = shortage.Rows.Cast<DataRow>().Single();
            Assert.Equal("T12-V1", row["Item_CODE"]);
            Assert.Equal(3m, ConvertUtil.Instance.ToDecimal(row["ShortageQty"]));
        }
    }
}
