/*
 * Tests the stock business classes on the connection and SQL helper of BLReceivingRegisterTests
 * through a static import. Stock reads one quantity of store 1000, and Clear removes an item's
 * transactions and stock rows before each fact. The move and transfer facts build a transaction
 * step by step on BLInventoryMoveDetail and save it inside Dialogs, which answers any message box.
 * The adjustment and level facts save objects and check stock, the register and the shortage read.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Retail.BusinessLayer;
using Retail.DataAccess;
using Retail.Object;
using Xunit;
using static Retail.Tests.BackOffice.BLReceivingRegisterTests;

namespace Retail.Tests.BackOffice
{
    /// <summary>The stock screens' business classes against the local MariaDB: moves, adjustments, levels and shortages.</summary>
    public class InventoryTests
    {
        private static decimal Stock(IAccessLayer db, string warehouse, string item)
        {
            DataTable t = Sql(db, "SELECT Qty FROM PB_Inventory WHERE Store_CODE = '1000' AND Warehouse_CODE = @W AND Item_CODE = @I", "@W", warehouse, "@I", item);
            // A missing row counts as zero stock, so a warehouse that never held the item reads 0.
            return t.Rows.Count == 0 ? 0m : (decimal)t.Rows[0][0];
        }

        private static void Clear(IAccessLayer db, string item)
        {
            // Headers are deleted by joining them to the item's detail lines, so this must run
            // before the details are removed, or the join would find nothing.
            Sql(db, "DELETE t FROM PB_InventoryTrans t JOIN PB_InventoryTransDetail d ON d.Store_CODE = t.Store_CODE AND d.HDATE = t.HDATE AND d.HNO = t.HNO WHERE d.Item_CODE = @I", "@I", item);
            Sql(db, "DELETE FROM PB_InventoryTransDetail WHERE Item_CODE = @I", "@I", item);
            Sql(db, "DELETE FROM PB_Inventory WHERE Item_CODE = @I", "@I", item);
        }

        [Fact]
        public void AWarehouseMoveTakesTheItemsOutOfOneWarehouseIntoTheOther()
        {
            IAccessLayer db = Database();
            Clear(db, "T14-S1");
            Sql(db, "INSERT INTO PB_Inventory (Store_CODE, Warehouse_CODE, Item_CODE, Qty) VALUES ('1000', '', 'T14-S1', 10)");
            // REPLACE lets reruns write the same batch row without a key clash.
            Sql(db, "REPLACE INTO PB_BatchExpiry (Store_CODE, Item_CODE, BatchNo, ExpiryDate, Qty) VALUES ('1000', 'T14-S1', 1, '2027-01-31', 10)");

            var bl = new BLInventoryMoveDetail(false) { StoreCode = "1000", StoreName = "Store", IsNewInven = true };
            bl.InventoryTransNew(1, 0);
            bl.BindingStatus(1);
            bl.InventoryTrans.Status = "WC";
            bl.InventoryTrans.Warehouse_CODE = "";
            bl.InventoryTrans.AfterWarehouse_CODE = "W2";
            // The move line takes 4 of the 10 in stock.
            bl.BindingItemDetailList(new List<Item> { new Item { Item_CODE = "T14-S1", ItemType = "I0100", InQty = "4", MemberQty = "1", InPrice = "1.00", AdminStore = "1000" } });
            bl.SetDataDetail();
            // After SetDataDetail the line carries the item's batch from PB_BatchExpiry, with its
            // quantity as the string "10.0000".
            Assert.Contains(bl.InventoryTrans.InventoryTransDetailList[0].Batches, b => b.BatchNo == 1 && b.Qty == "10.0000");
            // Dialogs presses the default button of any modal box the save opens, which would
            // otherwise wait for a user.
            using (new Dialogs())
            {
                bl.SaveInventoryTrans(false);
            }

            Assert.Equal(6m, Stock(db, "", "T14-S1"));
            // Of 10 in the default warehouse, 4 moved to W2, leaving 6.
            Assert.Equal(4m, Stock(db, "W2", "T14-S1"));
            // The stored header of this move has BillSection "82".
            Assert.Equal("82", Sql(db, "SELECT t.BillSection FROM PB_InventoryTrans t JOIN PB_InventoryTransDetail d ON d.Store_CODE = t.Store_CODE AND d.HDATE = t.HDATE AND d.HNO = t.HNO WHERE d.Item_CODE = 'T14-S1'").Rows[0][0]);
        }

        [Fact]
        public void ANewTransferShowsItsNumberAndIsAcceptedFromTheSameScreen()
        {
            IAccessLayer db = Database();
            Clear(db, "T21-S4");
            Sql(db, "INSERT INTO PB_Inventory (Store_CODE, Warehouse_CODE, Item_CODE, Qty) VALUES ('1000', '', 'T21-S4', 10)");

            var bl = new BLInventoryMoveDetail(false) { StoreCode = "1000", StoreName = "Store", IsNewInven = true };
            bl.InventoryTransNew(0, 0);
            bl.BindingStatus(0);
            bl.InventoryTrans.Status = "WC";
            // A fixed HDATE lets the header be found by date and target store below.
            bl.InventoryTrans.HDATE = "20261122";
            bl.InventoryTrans.Warehouse_CODE = "";
            bl.InventoryTrans.AfterStore_CODE = "T21";
            bl.BindingItemDetailList(new List<Item> { new Item { Item_CODE = "T21-S4", ItemType = "I0100", InQty = "4", MemberQty = "1", InPrice = "1.00", AdminStore = "1000" } });
            bl.SetDataDetail();
            using (new Dialogs())
            {
                bl.SaveInventoryTrans(false);
            }

            string hno = (string)Sql(db, "SELECT HNO FROM PB_InventoryTrans WHERE Store_CODE = '1000' AND HDATE = '20261122' AND AfterStore_CODE = 'T21'").Rows[0][0];
            Assert.Equal(hno, bl.InventoryTrans.HNO);
            // After the save, the generated number is written back into both the header and its
            // line.
            Assert.Equal(hno, bl.InventoryTrans.InventoryTransDetailList.Single().HNO);
            bl.RefreshInventoryTrans();
            // Right after the first save the transfer is in state "T".
            Assert.Equal("T", bl.InventoryTrans.State);
            Assert.Equal("T21-S4", bl.InventoryTrans.InventoryTransDetailList.Single().Item_CODE);

            // Accepted: the move and its line reach state C and the stock moves to the other store.
            bl.InventoryTrans.Status = "SW";
            using (new Dialogs())
            {
                // StatusSave must succeed before the second save, the one called with true.
                Assert.True(bl.StatusSave());
                bl.SaveInventoryTrans(true);
            }
            Assert.Equal("C", Sql(db, "SELECT State FROM PB_InventoryTrans WHERE Store_CODE = '1000' AND HDATE = '20261122' AND HNO = @H", "@H", hno).Rows[0][0]);
            Assert.Equal(6m, Stock(db, "", "T21-S4"));
            // Again 10 less 4 leaves 6 in store 1000, and store T21 gains 4.
            Assert.Equal(4m, (decimal)Sql(db, "SELECT Qty FROM PB_Inventory WHERE Store_CODE = 'T21' AND Item_CODE = 'T21-S4'").Rows[0][0]);
        }

        [Fact]
        public void AnAdjustmentChangesTheStockAndIsListedInTheRegister()
        {
            IAccessLayer db = Database();
            Clear(db, "T14-S2");
            var bl = new BLInventoryAdjustmentRegister();
            var adjustment = (InventoryTrans)bl.NewItem();
            adjustment.Store_CODE = "1000";
            adjustment.HDATE = "20261121";
            adjustment.BillSection = "84";
            adjustment.State = "C";
            adjustment.RowState = E_RowState.Added;
            adjustment.InventoryTransDetailList.Add(new InventoryTransDetail { Store_CODE = "1000", BillSection = "84", IOType = "I", State = "C", Item_CODE = "T14-S2", ApplyQty = "7", RowState = E_RowState.Added });
            // An in line of 7 and an out line of 2 on an empty stock give 7 - 2 = 5.
            adjustment.InventoryTransDetailList.Add(new InventoryTransDetail { Store_CODE = "1000", BillSection = "84", IOType = "O", State = "C", Item_CODE = "T14-S2", ApplyQty = "2", RowState = E_RowState.Added });
            bl.SaveData(adjustment);

            Assert.Equal(5m, Stock(db, "", "T14-S2"));
            DataTable register = (DataTable)bl.GetData("1000", "20261121", "20261121", "84");
            Assert.Equal(new[] { "I", "O" }, register.Rows.Cast<DataRow>().Where(r => (string)r["Item_CODE"] == "T14-S2").Select(r => (string)r["IOType"]));
        }

        [Fact]
        public void LevelsSetMonthByMonthShowTheItemsBelowThem()
        {
            IAccessLayer db = Database();
            Clear(db, "T14-S3");
            Sql(db, "DELETE FROM PB_ItemMonthStock WHERE Item_CODE = 'T14-S3'");
            Sql(db, "INSERT INTO PB_Inventory (Store_CODE, Warehouse_CODE, Item_CODE, Qty) VALUES ('1000', '', 'T14-S3', 3)");

            var bl = new BLInventoryMonthStock();
            var level = new InventoryOptimalLevel { Item_CODE = "T14-S3", InventoryMonth0 = "5", ReorderQty = "12", RowState = E_RowState.Modify };
            // Months 1 to 11 are set to "0" and December to 2, so only December has a level of its
            // own, besides the base level 5 in InventoryMonth0.
            level.InventoryMonth1 = level.InventoryMonth2 = level.InventoryMonth3 = level.InventoryMonth4 = level.InventoryMonth5 = level.InventoryMonth6 = "0";
            level.InventoryMonth7 = level.InventoryMonth8 = level.InventoryMonth9 = level.InventoryMonth10 = level.InventoryMonth11 = "0";
            level.InventoryMonth12 = "2";
            // ChangeObject turns the edited levels into the form SaveData takes for store 1000.
            bl.SaveData(bl.ChangeObject(new List<InventoryOptimalLevel> { level }, "1000"));

            DataRow stored = ((DataTable)bl.GetData("1000", "T14-S3", "", "", "", "", "", "")).Rows[0];
            Assert.Equal(5m, stored["InventoryMonth0"]);
            Assert.Equal(2m, stored["InventoryMonth12"]);
            Assert.Equal(12m, stored["ReorderQty"]);

            // The stock of 3 meets December's level (2), not the base level (5) of the months without one.
            DataTable shortage = (DataTable)new BLInventoryShortage().GetData("1000", "T14-S3", "", "", "");
            // Outside December the base level 5 exceeds the stock of 3, giving one shortage row,
            // while in December the level 2 is met, giving none.
            Assert.Equal(System.DateTime.Now.Month == 12 ? 0 : 1, shortage.Rows.Count);
            // With December's level set to 0, every month falls back to the base level, so the
            // shortage is 5 - 3 = 2.
            Sql(db, "UPDATE PB_ItemMonthStock SET InventoryQty = 0 WHERE Item_CODE = 'T14-S3' AND InventoryMonth = '12'");
            shortage = (DataTable)new BLInventoryShortage().GetData("1000", "T14-S3", "", "", "");
            Assert.Equal(2m, shortage.Rows[0]["ShortageQty"]);
        }
    }
}
