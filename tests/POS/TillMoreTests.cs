/*
 * Runs more till jobs against the shared test till. The jobs are a customer's price, the stock
 * check, a promotions refresh, a refund tendered by voucher, gift cards and coupons typed in, and
 * a bill saved row by row. SetUpMore inserts the T20 rows that most of these tests need. Scan,
 * TypeIn, Answer and ReadBill from the other TillTests parts start the till, feed it input, answer
 * its message boxes and read saved bills back. Tests that print point the thermal printer at a
 * temp file and reset it in finally.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Retail.BusinessLayer;
using Retail.DataAccess;
using Retail.DataLayer;
using Retail.Device;
using Retail.Object;
using Retail.Util;
using Xunit;

namespace Retail.Tests.POS
{
    /// <summary>
    /// The till's other jobs (database/91_till_more.sql), on the same till as TillTests: a customer's
    /// prices, the stock check, a refund tendered by voucher, the promotions refresh and a bill kept
    /// row by row. Their rows: items T20-A (3.00, customer T20-C buys it at 2.50) and T20-S (one in
    /// stock), promotion T20-P (of an item no test sells), gift card T20G0001 of 10.00.
    /// </summary>
    public partial class TillTests
    {
        /// <summary>
        /// Every insert is INSERT IGNORE, so running it again leaves rows already there untouched.
        /// The promotion is for T20-X, an item none of the tests scans.
        /// </summary>
        private static void SetUpMore()
        {
            CommandParameter setup = new CommandParameter(
                "INSERT IGNORE INTO PB_Item (Item_CODE, ItemName, ItemType, Barcode, OutPrice, InPrice, OutRateBracket) VALUES" +
                " ('T20-A', 'Tea', 'I0100', '200000000001', '3.00', '1.00', ''), ('T20-S', 'Soap', 'I0100', '200000000002', '1.00', '0.50', '');" +
                "INSERT IGNORE INTO PB_CustomerPrice (Store_CODE, Customer_CODE, Item_CODE, Price) VALUES (@Store, 'T20-C', 'T20-A', '2.50');" +
                "INSERT IGNORE INTO PB_Inventory (Store_CODE, Warehouse_CODE, Item_CODE, Qty) VALUES (@Store, '01', 'T20-S', 1);" +
                "INSERT IGNORE INTO PB_Promotion (PromotionCode, Store_CODE, Item_CODE, PromotionName, StartDate, EndDate, USECHK, HIDE)" +
                " VALUES ('T20-P', @Store, 'T20-X', 'Soap week', '2000-01-01', '2099-12-31', '1', '0');" +
                "INSERT IGNORE INTO PB_Voucher (Voucher_CODE, Store_CODE, GiftCardType, VoucherType, Status, ProcessType, IssueAmount)" +
                " VALUES ('T20G0001', @Store, 'Y', 'G', '3', '0', '10.00');");
            // Only @Store is bound here, because no statement refers to the till.
            setup.AddParameter("@Store", Store);
            Database().ExecSqlParam(ref setup);
        }

        [Fact]
        public void CustomerPicked_RepricesTheScannedItemAtTheCustomersPrice()
        {
            SetUpMore();
            TillForm form = new TillForm { Customer = new Customer { Customer_CODE = "T20-C", Name = "T20 customer" } };
            BLPOSMainAbstract till = Scan(LoginPOS.E_POSMode.Sale, form, "200000000001");
            // A0202's Field2 is set to "1" after the scan and before the customer is picked.
            VarObject.g_BasInfo.GetBASD("A0202").Field2 = "1";

            // The form answers SearchCustomer with T20-C. Tea is then repriced from 3.00 to the
            // customer's 2.50, and since tea has no tax bracket the total is also 2.50.
            till.IPOSCustomerBiz.SearchCustomer();

            POSD tea = till.IPOSMainHBiz.POSH.POSDList.Single();
            Assert.Equal(2.50m, ConvertUtil.Instance.ToDecimal(tea.SalesPrice));
            Assert.Equal(2.50m, ConvertUtil.Instance.ToDecimal(till.IPOSMainHBiz.POSH.Total));
        }

        [Fact]
        public void StockCheck_RefusesAScanBeyondTheStock()
        {
            SetUpMore();
            // BackOffice mode already holds one soap, and one is in stock.
            BLPOSMainAbstract till = Scan(LoginPOS.E_POSMode.BackOffice, new TillForm(), "200000000002");
            VarObject.g_BasInfo.GetBASD("A0202").Field8 = "1";

            // A0202's Field8 is "1", and the second scan throws an exception whose message is the
            // language text 7794.
            Exception refused = Record.Exception(() => till.IPOSItemBiz.SearchBarcode("200000000002"));

            Assert.Equal(LoginLanguage.Instance.GetValue("7794"), refused?.Message);
            // The refused scan adds nothing, so the line keeps its quantity of 1.
            Assert.Equal(1m, ConvertUtil.Instance.ToDecimal(till.IPOSMainHBiz.POSH.POSDList.Single().Quantity));
        }

        [Fact]
        public void DataSynch_RefreshesTheRunningPromotions()
        {
            SetUpMore();
            BLPOSMainAbstract till = Scan(LoginPOS.E_POSMode.Sale, new TillForm());
            // Clearing the cached promotions means the later Contains can only pass if key 100609
            // reloads them.
            LoginPromotion.Instance.PromotionAll = null;
            // A role entry with UseLevel "1" is added so that key 100609 is let through.
            LoginEmployee.Instance.RolePolicy.RoleMenuControlList.Add(new RoleMenuControl { MenuID = "100609", UseLevel = "1" });

            // Answer returns the caption of the first message box the key raises.
            string shown = Answer(DialogResult.OK, () => till.IPOSFunctionBiz.Action(new POSButton { ButtonValue = "100609" }));

            Assert.Equal("4957", shown);
            Assert.Contains(LoginPromotion.Instance.PromotionAll, p => p.PromotionCode == "T20-P");
        }

        [Fact]
        public void RefundTenderedByVoucher_IsSavedWithAReturnVoucherOfTheTill()
        {
            // Without SetUpMore: this test uses only T13 bread, scanned by Scan, which inserts it.
            string port = Path.GetTempFileName();
            try
            {
                TillForm form = new TillForm();
                BLPOSMainAbstract till = Scan(LoginPOS.E_POSMode.Sale, form, "130000000002");
                // ItemRefund turns the scanned bread into a refund line before tender key 100428
                // is pressed.
                till.IPOSItemBiz.Action(new POSButton { ButtonValue = POSButton.UnitCodeMenuID.ItemRefund });
                LoginEmployee.Instance.RolePolicy.RoleMenuControlList.Add(new RoleMenuControl { MenuID = "100589", UseLevel = "1" });
                LoginDevice.Instance.DeviceThermalPrinter = new GenericThermalPrinter(port);

                till.IPOSPaymentBiz.Action(new POSButton { ButtonValue = "100428" });

                POSH bill = form.Saved;
                VoucherEntry voucher = bill.VoucherEntryList.Single();
                // The voucher code is the till code followed by eight digits, and it is issued for
                // the bread's 2.49.
                Assert.Matches("^" + Till + "[0-9]{8}$", voucher.Voucher_CODE);
                Assert.Equal(2.49m, ConvertUtil.Instance.ToDecimal(voucher.IssueAmount));
                POSH saved = ReadBill(bill.BillNumber);
                // The saved bill keeps the bread line and adds a line whose item code is the
                // voucher code.
                Assert.Equal(new[] { "T13-B", voucher.Voucher_CODE }, saved.POSDList.Select(d => d.Item_CODE));
            }
            finally
            {
                // The printer is a singleton, so it is reset before the temp file is deleted;
                // later tests then find no printer.
                LoginDevice.Instance.DeviceThermalPrinter = null;
                File.Delete(port);
            }
        }

        [Fact]
        public void GiftCardTypedIn_IsFoundInTheVouchersAndSoldOnTheBill()
        {
            SetUpMore();
            BLPOSMainAbstract till = Scan(LoginPOS.E_POSMode.Sale, new TillForm());
            // "1,T20G" is set on A0196's Field2 before a code starting with T20G is typed.
            VarObject.g_BasInfo.GetBASD("A0196").Field2 = "1,T20G";

            TypeIn(till, "T20G0001");

            VoucherEntry voucher = till.IPOSMainHBiz.POSH.VoucherEntryList.Single();
            Assert.Equal("T20G0001", voucher.Voucher_CODE);
            // The bill total is the card's issue amount of 10.00.
            Assert.Equal(10m, ConvertUtil.Instance.ToDecimal(till.IPOSMainHBiz.POSH.Total));
        }

        /// <summary>A gift card typed in before an item: the item's line is numbered first on saving, and its tax row and the card's voucher entry stay with their own lines.</summary>
        [Fact]
        public void GiftCardTypedBeforeAnItem_KeepsItsVoucherAndTheItemItsTaxWhenTheBillIsSaved()
        {
            string port = Path.GetTempFileName();
            try
            {
                SetUpMore();
                TillForm form = new TillForm();
                BLPOSMainAbstract till = Scan(LoginPOS.E_POSMode.Sale, form);
                VarObject.g_BasInfo.GetBASD("A0196").Field2 = "1,T20G";
                TypeIn(till, "T20G0001");
                Assert.True(till.IPOSItemBiz.SearchBarcode("130000000001"));
                LoginDevice.Instance.DeviceThermalPrinter = new GenericThermalPrinter(port);

                // Cash of 20 covers the milk and the card, so the bill is saved.
                till.IPOSPaymentBiz.Action(new POSButton { ButtonValue = "100423", ButtonValueExtend = "20" });

                POSH bill = form.Saved;
                POSD milk = bill.POSDList.Single(d => d.Item_CODE == "T13-A");
                // The milk is typed in after the card yet is numbered 1. Every tax row points at
                // SNO 1, and the card's voucher entry is serial "2".
                Assert.Equal(1, milk.SNO);
                Assert.Equal(new[] { milk.SNO }, bill.POSTAXList.Select(t => t.SNO).Distinct());
                Assert.Equal("2", bill.VoucherEntryList.Single().SerialNo);
            }
            finally
            {
                LoginDevice.Instance.DeviceThermalPrinter = null;
                File.Delete(port);
            }
        }

        /// <summary>A coupon typed in (A0196 Field3: on, then the prefix) reaches the form's coupon.</summary>
        [Fact]
        public void CouponTypedIn_ReachesTheFormsCoupon()
        {
            SetUpMore();
            TillForm form = new TillForm();
            BLPOSMainAbstract till = Scan(LoginPOS.E_POSMode.Sale, form, "200000000001");
            VarObject.g_BasInfo.GetBASD("A0196").Field3 = "1,T20C";
            // Key 100571 is allowed so that typing the coupon is not refused.
            LoginEmployee.Instance.RolePolicy.RoleMenuControlList.Add(new RoleMenuControl { MenuID = "100571", UseLevel = "1" });

            // A null caption means no message box was shown while the coupon was taken.
            Assert.Null(Answer(DialogResult.OK, () => TypeIn(till, "T20C0042")));

            Assert.Equal("T20C0042", form.Coupon);
        }

        /// <summary>The BackOffice keeps a bill row by row (BLPOSH.SaveData): adds it, then changes a line and drops another.</summary>
        [Fact]
        public void BillKeptRowByRow_IsAddedChangedAndReadBack()
        {
            BLPOSH bl = new BLPOSH();
            // No till is started here, so both data layers are pointed at the test database
            // directly.
            VarDataLayer.AccessBackoffice = VarDataLayer.AccessPOS = Database();
            POSH bill = new POSH { Store_CODE = Store, POS_CODE = Till, HDATE = "20200102", BillType = "10", HNO = "2001", BillNumber = "T20-BILL", RowState = E_RowState.Deleted };
            // Saving the bill as Deleted first means the add that follows starts with no T20-BILL
            // row left by an earlier run.
            bl.SaveData(bill);
            bill.Total = "5.00";
            bill.RowState = E_RowState.Added;
            // Each line and payment carries the header's store, till, date, bill type and HNO,
            // plus its own SNO.
            bill.POSDList.Add(new POSD { Store_CODE = Store, POS_CODE = Till, HDATE = bill.HDATE, BillType = "10", HNO = "2001", SNO = 1, Item_CODE = "T20-A", Quantity = "1", Amount = "3.00", RowState = E_RowState.Added });
            bill.POSDList.Add(new POSD { Store_CODE = Store, POS_CODE = Till, HDATE = bill.HDATE, BillType = "10", HNO = "2001", SNO = 2, Item_CODE = "T20-S", Quantity = "2", Amount = "2.00", RowState = E_RowState.Added });
            // The lines are 3.00 + 2.00 = 5.00, and the cash payment is 5.00.
            bill.POSACList.Add(new POSAC { Store_CODE = Store, POS_CODE = Till, HDATE = bill.HDATE, BillType = "10", HNO = "2001", SNO = 1, PaymentType = "PF100", PayAmount = "5.00", RowState = E_RowState.Added });
            bl.SaveData(bill);

            bill.POSDList[0].Quantity = "2";
            bill.POSDList[0].Amount = "6.00";
            bill.POSDList[0].RowState = E_RowState.Modified;
            bill.POSDList[1].RowState = E_RowState.Deleted;
            bill.POSACList[0].PayAmount = "6.00";
            bill.POSACList[0].RowState = E_RowState.Modified;
            bill.Total = "6.00";
            bill.RowState = E_RowState.Modified;
            bl.SaveData(bill);

            POSH saved = ReadBill("T20-BILL");
            Assert.Equal(6m, ConvertUtil.Instance.ToDecimal(saved.Total));
            // Only T20-A with quantity 2 is read back, so the deleted soap line is gone from the
            // database.
            Assert.Equal(new[] { "T20-A:2" }, saved.POSDList.Select(d => d.Item_CODE + ":" + ConvertUtil.Instance.ToDecimal(d.Quantity)));
            Assert.Equal(new[] { "PF100:6.00" }, saved.POSACList.Select(a => a.PaymentType + ":" + a.PayAmount));
        }
    }
}
