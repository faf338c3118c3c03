/*
 * Tests that drive the BackOffice vendor, account, ledger and month-total business classes against
 * the database. Each test seeds its own rows and then reads back what the class returns. Receipt,
 * Sale and Payment write the source rows under store T12: receipts and sales as raw SQL, payments
 * through BLPOSAcount. Clear removes every T12 row from those four tables, so each ledger or total
 * test that calls it first sees only its own rows. The vendor and account tests instead delete
 * their own codes up front, so a rerun starts from the same state.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Retail.BusinessLayer;
using Retail.Object;
using Retail.Util;
using Xunit;

namespace Retail.Tests.BackOffice
{
    /// <summary>
    /// The BackOffice's vendor and account screens through their business classes, against the
    /// local MariaDB: vendors and accounts stored, read back, changed and removed; the ledgers and
    /// month totals read from receipts, sales and account amounts stored for them.
    /// </summary>
    public class VendorAccountTests
    {
        /// <summary>
        /// Writes one receipt as a header plus a single detail line numbered 1. The vendor code
        /// goes into the header's Customer_CODE column, which is where the ledger and total tests
        /// expect it to be matched.
        /// </summary>
        private static void Receipt(string hno, string vendor, string hdate, string amount)
        {
            BackOfficeLogin.Sql("INSERT INTO PB_PurchaseBill (Store_CODE, HDATE, HNO, Customer_CODE) VALUES ('T12', @D, @H, @C)", "@D", hdate, "@H", hno, "@C", vendor);
            BackOfficeLogin.Sql("INSERT INTO PB_PurchaseBillDetail (Store_CODE, HDATE, HNO, INO, TotalAmount) VALUES ('T12', @D, @H, '1', @A)", "@D", hdate, "@H", hno, "@A", amount);
        }

        /// <summary>
        /// Writes a sales header only, on till 01 with bill type 10. Its Total is the amount the
        /// member ledger and month totals are expected to read.
        /// </summary>
        private static void Sale(string hno, string customer, string hdate, string total)
        {
            BackOfficeLogin.Sql("INSERT INTO PB_POSH (Store_CODE, POS_CODE, HDATE, BillType, HNO, Customer_CODE, Total) VALUES ('T12', '01', @D, '10', @H, @C, @T)", "@D", hdate, "@H", hno, "@C", customer, "@T", total);
        }

        /// <summary>
        /// Stores an account amount under account 2001 through BLPOSAcount rather than SQL, with an
        /// empty bill number. The vendor ledger counts it as a payment and the member ledger lists
        /// it as an A line.
        /// </summary>
        private static void Payment(string customer, string hdate, decimal amount)
        {
            var bl = new BLPOSAcount();
            bl.SaveData(new List<POSAcount> { new POSAcount { Store_CODE = "T12", POS_CODE = "01", HDATE = hdate, HNO = "", ACCOUNT_CODE = "2001", Customer_CODE = customer, CurrencyAmount = amount, RowState = E_RowState.Added } });
        }

        private static void Clear()
        {
            // Table names come only from this fixed list, so purchase bills, their details, sales
            // and account amounts of store T12 are all removed.
            foreach (string table in new[] { "PB_PurchaseBill", "PB_PurchaseBillDetail", "PB_POSH", "PB_POSAcount" })
                BackOfficeLogin.Sql("DELETE FROM " + table + " WHERE Store_CODE = 'T12'");
        }

        [Fact]
        public void VendorsAreSavedSearchedChangedAndDeleted()
        {
            BackOfficeLogin.Start();
            // Removes vendors left by an earlier run; the LIKE prefix matches both codes used
            // below.
            BackOfficeLogin.Sql("DELETE FROM PB_Vendor WHERE Vendor_CODE LIKE 'T12V%'");
            var bl = new BLVendor();
            foreach (var (code, name) in new[] { ("T12V1", "Acme Supply"), ("T12V2", "Best Foods") })
            {
                var vendor = (Vendor)bl.NewItem();
                vendor.Vendor_CODE = code;
                vendor.Name = name;
                bl.SaveData(vendor);
            }

            // GetData with a code prefix is expected to return both vendors in name order.
            // AdminStore 1000 and a Customer_CODE equal to the vendor code are never set in this
            // test, yet both are expected to be filled.
            var found = (List<Vendor>)bl.GetData("T12V");
            Assert.Equal(new[] { "Acme Supply", "Best Foods" }, found.Select(v => v.Name));
            Assert.All(found, v => Assert.Equal("1000", v.AdminStore));
            Assert.Equal("T12V1", found[0].Customer_CODE);
            found[0].Name = "Acme Wholesale";
            found[0].RowState = E_RowState.Modified;
            found[1].RowState = E_RowState.Deleted;
            // UpdateAll works on the list this same BLVendor returned from GetData. The Modified
            // vendor is rewritten and the Deleted one removed, leaving one row for the next read.
            bl.UpdateAll();

            Vendor left = ((List<Vendor>)new BLVendor().GetData("T12V")).Single();
            Assert.Equal("Acme Wholesale", left.Name);

            // Saved from a screen whose own list does not hold the vendor.
            left.Name = "Acme Trading";
            left.RowState = E_RowState.Modified;
            new BLVendor().SaveData(left);
            Assert.Equal("Acme Trading", ((List<Vendor>)new BLVendor().GetData("T12V")).Single().Name);
        }

        [Fact]
        public void AccountsAreInsertedGroupedRenamedAndHidden()
        {
            BackOfficeLogin.Start();
            // Clears both codes so the inserts below start from no rows.
            BackOfficeLogin.Sql("DELETE FROM PB_Account WHERE ACCOUNT_CODE IN ('9000', '9901')");
            var bl = new BLAccount();
            foreach (var (code, name) in new[] { ("9000", "Test group"), ("9901", "Test fees") })
            {
                Account account = bl.Add_Data();
                account.ACCOUNT_CODE = code;
                account.Name = name;
                account.USECHK = "1";
                account.HIDE = "0";
                bl.Insert_Data(account);
            }

            bl.GetData();
            // Among rows whose code starts with 9, exactly one group row is expected, named after
            // 9000; Single fails if 9901 also shows up as a group.
            Assert.Equal("Test group", bl.Load_GubunData().Single(a => a.ACCOUNT_CODE.StartsWith("9")).Name);
            // FindAll_List with 9 is expected to return only 9901, so the group 9000 must stay
            // outside it.
            Account fees = bl.FindAll_List("9").Single();
            Assert.Equal("Test fees", fees.Name);
            fees.Name = "Test charges";
            bl.Update_Data(fees);
            fees.HIDE = "1";
            // Delete_Data is given the account with HIDE set to 1. The read below expects the row
            // still present, renamed and hidden, not removed.
            bl.Delete_Data(fees);

            Account saved = bl.SearchData("9901").Single();
            Assert.Equal("Test charges", saved.Name);
            Assert.Equal("1", saved.HIDE);
        }

        [Fact]
        public void AVendorsLedgerHoldsItsReceiptsLessItsPayments()
        {
            BackOfficeLogin.Start();
            Clear();
            BackOfficeLogin.Sql("DELETE FROM PB_Vendor WHERE Vendor_CODE = 'T12L1'");
            var vendor = (Vendor)new BLVendor().NewItem();
            vendor.Vendor_CODE = "T12L1";
            vendor.Name = "Ledger vendor";
            new BLVendor().SaveData(vendor);
            Receipt("1", "T12L1", "20261202", "100");
            // Built with no HNO and saved through BLVendorLedger with its detail. The 150.5 total
            // below depends on its 50.5 being counted.
            var receipt = new PurchaseBill { Store_CODE = "T12", HDATE = "20261210", Customer_CODE = "T12L1", RowState = E_RowState.Added };
            receipt.PurchaseBillDetailList.Add(new PurchaseBillDetail { Store_CODE = "T12", TotalAmount = "50.5", RowState = E_RowState.Added });
            new BLVendorLedger().SaveData(receipt);
            // Dated 20 November, outside the 1 to 31 December range asked for, so its 999 must not
            // reach the totals.
            Receipt("3", "T12L1", "20261120", "999");
            Payment("T12L1", "20261211", 30m);

            // Exactly one summary row is expected for the vendor over the range.
            DataRow row = ((DataTable)new BLVendorLedger().GetData("T12", "T12L1", "20261201", "20261231")).Rows.Cast<DataRow>().Single();

            Assert.Equal(150.5m, ConvertUtil.Instance.ToDecimal(row["PurchaseAmount"]));
            Assert.Equal(30m, ConvertUtil.Instance.ToDecimal(row["PaymentAmount"]));
            // Balance is purchases less payments: 100 + 50.5 = 150.5, minus 30, gives 120.5.
            Assert.Equal(120.5m, ConvertUtil.Instance.ToDecimal(row["Balance"]));
        }

        [Fact]
        public void AMembersLedgerLinesAreItsSalesAndAccountAmountsByDay()
        {
            BackOfficeLogin.Start();
            Clear();
            Sale("1", "T12D1", "20261203", "40");
            Sale("2", "T12D1", "20261205", "12.5");
            Payment("T12D1", "20261204", 40m);

            var lines = ((DataTable)new BLMemberVendorLedgerDetaii().GetData("T12", "T12D1", "20261201", "20261231")).Rows.Cast<DataRow>().ToList();

            // Lines come in date order: the 40 sale on the 3rd, the 40 account amount on the 4th,
            // then the 12.5 sale on the 5th. S marks a sale and A an account amount.
            Assert.Equal(new[] { "S", "A", "S" }, lines.Select(r => r["Section"].ToString()));
            Assert.Equal(new[] { 40m, 40m, 12.5m }, lines.Select(r => ConvertUtil.Instance.ToDecimal(r["Amount"])));
        }

        [Fact]
        public void TheMonthsPurchaseAndSaleTotalsOfACustomer()
        {
            BackOfficeLogin.Start();
            Clear();
            Receipt("1", "T12T1", "20261202", "70");
            Receipt("2", "T12T1", "20261215", "30");
            Sale("1", "T12T1", "20261203", "25");
            // Dated November, so it falls outside month 202612.
            Sale("2", "T12T1", "20261103", "99");

            DataRow row = ((DataTable)new BLPurchaseSaleTotal().GetData("T12", "T12T1", "202612")).Rows.Cast<DataRow>().Single();

            // 70 + 30 comes from the two December receipts; SaleAmount takes only the 25 December
            // sale.
            Assert.Equal(100m, ConvertUtil.Instance.ToDecimal(row["PurchaseAmount"]));
            Assert.Equal(25m, ConvertUtil.Instance.ToDecimal(row["SaleAmount"]));
        }
    }
}
