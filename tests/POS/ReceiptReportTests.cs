using System;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Retail.BusinessLayer;
using Retail.DataAccess;
using Retail.DataLayer;
using Retail.Object;
using Retail.Util;
using Xunit;

namespace Retail.Tests.POS
{
    /// <summary>
    /// The till's closing report (BLReceiptReport, sp_PB_POSReceiptReport_GetAll) over the till's own bills: two sales
    /// (one paid in cash, one by a keyed-in card), a closing after them, then a refund paid back to the card.
    /// </summary>
    public partial class TillTests
    {
        private static void Sql(string sql)
        {
            BackOffice.BLBaseCodeTests.Sql(Database(), sql, "@Store", Store, "@Till", Till);
        }

        [Fact]
        public void ClosingReport_AddsUpTheTillsBillsByTenderAndCategory_AndAPeriodWithoutBillsGivesFalse()
        {
            foreach (string table in new[] { "PB_POSH", "PB_POSD", "PB_POSD_SUB", "PB_POSAC", "PB_POSTAX", "PB_VoucherEntry", "PB_WorkChange" })
                Sql("DELETE FROM " + table + " WHERE Store_CODE = @Store AND POS_CODE = @Till");
            Sql("REPLACE INTO PB_ItemCategory (CategoryCode, Name) VALUES ('T22-D', 'Dairy'), ('T22-B', 'Bakery');" +
                "UPDATE PB_Item SET CategoryCode = 'T22-D' WHERE Item_CODE = 'T13-A'; UPDATE PB_Item SET CategoryCode = 'T22-B' WHERE Item_CODE = 'T13-B'");

            // Two sales, milk for cash and bread by a keyed-in card, and the closing after them (100.00 at the start,
            // 104.00 counted; a day end, which the auto mail's cashier-out rule does not read); then a milk refunded to
            // the card in the open batch. No printer here: the till says so.
            TillForm form = new TillForm();
            BLPOSMainAbstract till = Scan(LoginPOS.E_POSMode.Sale, form, "130000000001", "130000000001");
            BASD keyedCard = VarObject.g_BasInfo.GetBASD("A0202");
            string simple = keyedCard.Field5;
            try
            {
                keyedCard.Field5 = "1";
                Answer(DialogResult.OK, () => till.IPOSPaymentBiz.Action(new POSButton { ButtonValue = "100423", ButtonValueExtend = "5" }));
                string day = form.Saved.HDATE;
                Assert.True(till.IPOSItemBiz.SearchBarcode("130000000002"));
                Answer(DialogResult.OK, () => till.IPOSPaymentBiz.Action(new POSButton { ButtonValue = "100520" }));
                Sql("INSERT INTO PB_WorkChange (Store_CODE, POS_CODE, HDATE, INO, Employee_CODE, ProcessType, StartTime, EndTime, BeginningBalance, CashierOutAmount)" +
                    " VALUES (@Store, @Till, '" + day + "', '1', 'SERVICE', '2', NOW() - INTERVAL 1 HOUR, NOW(), 100, 104)");
                Thread.Sleep(1100);
                Assert.True(till.IPOSItemBiz.SearchBarcode("130000000001"));
                till.IPOSItemBiz.Action(new POSButton { ButtonValue = POSButton.UnitCodeMenuID.ItemRefund });
                Answer(DialogResult.OK, () => till.IPOSPaymentBiz.Action(new POSButton { ButtonValue = "100520" }));

                var report = new BLReceiptReport();
                Assert.True(report.Load_ReceiptReportData(day, day, "2"));

                ReceiptReport r = report.ReceiptReport;
                Assert.Equal(new[] { "Closed 100.00 104.00", "Open 0.00 0.00" }, r.ReportHeaderList.Select(h => string.Join(" ", h.BatchStatus, h.SaleReadyAmount, h.CashierCashTotal)));
                Assert.Equal(new[] { "2", "n/a" }, new[] { r.ReportHeaderList[0].ProcessType, r.ReportHeaderList[1].EndTime });
                Assert.Equal("6.47 -1.99 0.20 0.62 3", string.Join(" ", r.ReportSales.ItemAmount, r.ReportSales.ReturnItemAmount, r.ReportSales.Tax, r.ReportSales.ChangeAmount, r.ReportSales.CustomerCount));
                Assert.Equal("1", r.CashDrawOpenCount);
                // The tenders' payments (the third block), then each tender's over or short: 104.00 counted less 100.00 and 4.38.
                Assert.Equal(new[] { "PF100 4.38 1", "PF109 0.30 2" }, r.ReportPaymentsList.Skip(6).Take(2).Select(p => string.Join(" ", p.PaymentType, p.SaleAmount, p.SaleCount)));
                Assert.Equal(new[] { "-0.38 Short", "0.00 Even" }, r.ReportPaymentsList.Skip(9).Take(2).Select(p => p.SaleAmount + " " + p.Status));
                Assert.Equal(new[] { "Bakery 2.49", "Dairy 1.99" }, r.ReportDepartmentSalesList.Select(d => d.LargeCategorizedItem + " " + d.SaleAmount));
                Assert.Equal(4.68m, r.ReportHourlySalesList.Sum(h => ConvertUtil.Instance.ToDecimal(h.SaleAmount)));
                Assert.Equal("-0.38", r.DiffAmount);

                Assert.False(report.Load_ReceiptReportData("20000101", "20000101", "2"));
            }
            finally
            {
                keyedCard.Field5 = simple;
            }
        }
    }
}
