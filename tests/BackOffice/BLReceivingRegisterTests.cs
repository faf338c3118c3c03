/*
 * Tests the goods-receipt business class BLReceivingRegister. One test builds a purchase order in
 * memory and converts it into a receipt. The other starts from BackOfficeLogin.Start and goes
 * through the whole receipt: it reads a stored order, prices the receipt lines, saves the receipt
 * closed, and checks stock, the order, and the day and month totals, then prints and deletes it.
 * The file also holds the Sql query helper and the Database setup, which other test classes import
 * statically.
 */
using System.Data;
using System.Linq;
using Retail.BusinessLayer;
using Retail.DataAccess;
using Retail.DataLayer;
using Retail.Object;
using Xunit;

namespace Retail.Tests.BackOffice
{
    /// <summary>The goods receipt screen's business class: a purchase order taken into a new receipt.</summary>
    public class BLReceivingRegisterTests
    {
        [Fact]
        public void AnOrderBecomesAnOpenReceiptOfWhatIsStillToCome()
        {
            var bl = new BLReceivingRegister(false);
            bl.SetStoreCode("0001");
            bl.PurchaseBillNew();
            bl.PurchaseBill.HDATE = "20261213";

            // Worked lines: 10 ordered with 4 in gives 6 still to come. 3 ordered with 5 already
            // in is expected to give 0, not -2. The I0101 line, 2 ordered with none in, is also
            // expected to give 0.
            var order = new PurchaseOrder { Store_CODE = "0001", Customer_CODE = "V001", PONumber = "P000120261201000007", Status = "A" };
            order.PurchaseOrderDetailList.Add(new PurchaseOrderDetail { INO = "1", Item_CODE = "A1", ItemType = "I0100", OrderQuantity = "10", InQty = "4" });
            order.PurchaseOrderDetailList.Add(new PurchaseOrderDetail { INO = "2", Item_CODE = "A2", ItemType = "I0100", OrderQuantity = "3", InQty = "5" });
            order.PurchaseOrderDetailList.Add(new PurchaseOrderDetail { INO = "3", Item_CODE = "S1", ItemType = "I0101", OrderQuantity = "2", InQty = "0" });

            PurchaseBill bill = bl.ChangeOrderToBill(order);

            Assert.Equal("O", bill.Status);
            Assert.Equal("V001", bill.Customer_CODE);
            Assert.Equal(E_RowState.Added, bill.RowState);
            Assert.Equal(3, bill.PurchaseBillDetailList.Count);
            PurchaseBillDetail first = bill.PurchaseBillDetailList[0];
            // POINO joins the order number and the order line's INO. The receipt line's own INO is
            // expected to be empty.
            Assert.Equal("P000120261201000007" + "1", first.POINO);
            // Every line is expected to take the receipt's HDATE, which is why HDATE is set before
            // the conversion.
            Assert.Equal("20261213", first.HDATE);
            Assert.Equal("", first.INO);
            Assert.Equal("6", first.InQty);
            Assert.Equal("4", first.OrderInQty);
            Assert.Equal(E_RowState.Added, first.RowState);
            Assert.Equal("0", bill.PurchaseBillDetailList[1].InQty);
            Assert.Equal("0", bill.PurchaseBillDetailList[2].InQty);
        }

        /// <summary>
        /// Returns the first table, or null when GetSqlParam gives no data set or no table. Callers
        /// read Rows only after a SELECT.
        /// </summary>
        internal static DataTable Sql(IAccessLayer db, string sql, params object[] nameValues)
        {
            CommandParameter cm = CDataLayerBase.NewCommand(sql, nameValues);
            DataSet ds = db.GetSqlParam(ref cm);
            return ds != null && ds.Tables.Count > 0 ? ds.Tables[0] : null;
        }

        /// <summary>
        /// Points the shared BackOffice access layer at the test database and reloads the
        /// process-wide BASH list from it before LoginSystem.SetBASValue is called.
        /// </summary>
        internal static IAccessLayer Database()
        {
            IAccessLayer db = Retail.Tests.MRA.MRAServiceProviderTests.Database();
            VarDataLayer.AccessBackoffice = db;
            VarObject.g_BasInfo.m_BASHList = new DLBASH { AccessLayer = db }.GetData();
            LoginSystem.Instance.SetBASValue();
            return db;
        }

        [Fact]
        public void AnOrderOfTwoItemsIsReceivedClosedIntoStockAndTheDayAndMonthTotals()
        {
            IAccessLayer db = BackOfficeLogin.Start();
            const string vendor = "T14V";
            // Receipt lines, receipts and stock for the T14 keys are deleted, the order header is
            // REPLACEd, and its two lines are inserted fresh on every run.
            Sql(db, "DELETE FROM PB_PurchaseBillDetail WHERE Item_CODE LIKE 'T14-R%'");
            Sql(db, "DELETE FROM PB_PurchaseBill WHERE Customer_CODE = @V", "@V", vendor);
            Sql(db, "DELETE FROM PB_Inventory WHERE Item_CODE LIKE 'T14-R%'");
            Sql(db, "DELETE FROM PB_PurchaseOrderDetail WHERE Store_CODE = '1000' AND HDATE = '20261101' AND HNO = '000014'");
            Sql(db, "REPLACE INTO PB_PurchaseOrder (Store_CODE, HDATE, HNO, Customer_CODE, PONumber, Status) VALUES ('1000', '20261101', '000014', @V, 'P100020261101000014', 'A')", "@V", vendor);
            Sql(db, "INSERT INTO PB_PurchaseOrderDetail (Store_CODE, HDATE, HNO, INO, Item_CODE, ItemType, OrderQuantity, InQty) VALUES "
                + "('1000', '20261101', '000014', '1', 'T14-R1', 'I0100', 10, 4), ('1000', '20261101', '000014', '2', 'T14-R2', 'I0100', 3, 0)");

            // The receipt screen: a new receipt on the order's number, the order read and taken over.
            var bl = new BLReceivingRegister(false);
            bl.SetStoreCode("1000");
            bl.PurchaseBillNew();
            bl.PurchaseBill.HDATE = "20261120";
            bl.PurchaseBill.PONumber = "P100020261101000014";
            // SetBillFromOrder loads the order by the PONumber set on the receipt into
            // bl.PurchaseOrder. The test then sets store, date and PONumber on the converted bill
            // and makes it the BL's current receipt.
            bl.SetBillFromOrder();
            PurchaseBill bill = bl.ChangeOrderToBill(bl.PurchaseOrder);
            bill.Store_CODE = "1000";
            bill.HDATE = "20261120";
            bill.PONumber = bl.PurchaseOrder.PONumber;
            bl.PurchaseBill = bill;
            string[][] prices = { new[] { "0.80", "1.99" }, new[] { "2.00", "2.50" } };
            for (int i = 0; i < 2; i++)
            {
                bill.PurchaseBillDetailList[i].Price = prices[i][0];
                bill.PurchaseBillDetailList[i].OutPrice = prices[i][1];
                // CalculateUnitSum is expected to give the profit on the sale price: (1.99 - 0.80)
                // / 1.99 = 59.8 % and (2.50 - 2.00) / 2.50 = 20.0 %.
                bl.CalculateUnitSum(bill.PurchaseBillDetailList[i]);
            }
            Assert.Equal("59.8%", bill.PurchaseBillDetailList[0].ProfitRate);
            Assert.Equal("20.0%", bill.PurchaseBillDetailList[1].ProfitRate);
            bl.SetData(bill);

            // Saved closed, the order closed with it (both questions answered yes).
            using (new Dialogs())
            {
                bl.SavePurchaseBill(true, "O");
            }

            // Saving is expected to give the receipt a number (HNO), which the read-back uses as
            // its key.
            Assert.NotEqual("", bl.PurchaseBill.HNO);
            PurchaseBill stored = new DLPurchaseBill().GetData(new PurchaseBill { Store_CODE = "1000", HDATE = "20261120", HNO = bl.PurchaseBill.HNO });
            Assert.Equal("C", stored.Status);
            Assert.Equal(new[] { "6.0000", "3.0000" }, stored.PurchaseBillDetailList.Select(d => d.InQty));
            Assert.Equal("59.8%", stored.PurchaseBillDetailList[0].ProfitRate);
            DataTable stock = Sql(db, "SELECT Item_CODE, Qty FROM PB_Inventory WHERE Store_CODE = '1000' AND Item_CODE LIKE 'T14-R%' ORDER BY Item_CODE");
            Assert.Equal(new[] { 6m, 3m }, stock.Rows.Cast<DataRow>().Select(r => (decimal)r["Qty"]));
            Assert.Equal("C", Sql(db, "SELECT Status FROM PB_PurchaseOrder WHERE HNO = '000014' AND HDATE = '20261101'").Rows[0][0]);
            Assert.Equal(10m, Sql(db, "SELECT InQty FROM PB_PurchaseOrderDetail WHERE HNO = '000014' AND HDATE = '20261101' AND INO = '1'").Rows[0][0]);

            // 6 x 1.99 and 3 x 2.50 sold at 8.64 profit: 44.4 % on the sale price (A0122).
            DataTable day = (DataTable)new BLDayReceivingTotal().GetData("1000", "20261120", "20261120", vendor, "", "");
            Assert.Equal(1, day.Rows.Count);
            Assert.Equal(9m, day.Rows[0]["InQty"]);
            Assert.Equal(19.44m, day.Rows[0]["TotalOutPrice"]);
            Assert.Equal(44.4m, day.Rows[0]["ProfitRate"]);
            // The arguments are year, store and vendor. The month row is keyed by the receipt's
            // year and month.
            DataTable month = (DataTable)new BLMonthReceivingTotal().GetData("2026", "1000", vendor, "");
            Assert.Equal("202611", month.Rows[0]["YYYYMM"]);
            Assert.Equal(44.4m, month.Rows[0]["ProfitRate"]);

            // Printed, then deleted: the receipt takes its lines and their stock with it.
            bl.PurchaseBill = stored;
            // Every line is marked Deleted before DeletePurchaseBill. The stock rows are expected
            // to stay with Qty 6 - 6 = 0 and 3 - 3 = 0, not to be removed.
            stored.PurchaseBillDetailList.ForEach(d => d.RowState = E_RowState.Deleted);
            using (new Dialogs())
            {
                bl.PrintPurchaseBill("Receipt");
                Assert.True(bl.DeletePurchaseBill());
            }
            Assert.Equal(0L, Sql(db, "SELECT COUNT(*) FROM PB_PurchaseBillDetail WHERE Item_CODE LIKE 'T14-R%'").Rows[0][0]);
            stock = Sql(db, "SELECT Item_CODE, Qty FROM PB_Inventory WHERE Store_CODE = '1000' AND Item_CODE LIKE 'T14-R%' ORDER BY Item_CODE");
            Assert.Equal(new[] { 0m, 0m }, stock.Rows.Cast<DataRow>().Select(r => (decimal)r["Qty"]));
        }
    }
}
