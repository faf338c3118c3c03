/*
 * Seeds one store's bills, payments, taxes, delivery, shift, cash moves, expense, stock and
 * purchase for one day, plus a card sale on the day before. It then checks that each
 * ReportsRepository report over that day returns figures that trace back to those rows, and that
 * each returns an empty list for the following day, which has no rows. Seed runs first and deletes
 * the store's transaction rows before inserting them, so the test can run again on the same
 * database. Database and Sql come from the statically imported BLReceivingRegisterTests.
 */
using System.Linq;
using Retail.BusinessLayer;
using Retail.DataAccess;
using Xunit;
using static Retail.Tests.BackOffice.BLReceivingRegisterTests;

namespace Retail.Tests.DorriZoJobs
{
    /// <summary>
    /// The management reports get_reports serves (ReportsRepository) over a day of store 9014's own
    /// bills, shift, cash moves, expense, receipt and stock; over the day before, a card sale; and
    /// over the next day, which has none.
    /// </summary>
    public class ManagementReportsTests
    {
        /// <summary>
        /// Builds the data set. Reference rows (items, tax, purchase tax group, vendor, account) go
        /// in by REPLACE so a rerun overwrites them, while the day's transaction rows are deleted
        /// first and then inserted plainly.
        /// </summary>
        private static void Seed(IAccessLayer db)
        {
            // Every transaction table is emptied for the store before inserting, so the Single and
            // exact-sequence assertions below are not upset by rows left from an earlier run.
            foreach (string table in new[] { "PB_POSH", "PB_POSD", "PB_POSAC", "PB_POSTAX", "PB_WorkChange", "PB_CashInOut", "PB_Expense", "PB_Inventory", "PB_PurchaseBill", "PB_PurchaseBillDetail" })
                Sql(db, "DELETE FROM " + table + " WHERE Store_CODE = '9014'");
            // The shipping rows inserted here carry no store code, so they are removed by the T14-
            // prefix of the seeded bill numbers instead.
            Sql(db, "DELETE FROM PB_SHIPINFOMATION WHERE HNO LIKE 'T14-%'");
            Sql(db, "REPLACE INTO PB_Item (Item_CODE, ItemName) VALUES ('T14-M1', 'Tea 14'), ('T14-M2', 'Cake 14')");
            Sql(db, "REPLACE INTO PB_Tax (Tax_Code, Name, Rate) VALUES ('T14VAT', 'VAT 14', '10')");
            Sql(db, "REPLACE INTO PB_TaxSalesH (TaxSalesH_CODE, Name) VALUES ('T14TX', 'Purchase VAT 14')");
            // The purchase detail names only the tax group; this row links that group to the tax
            // whose rate is 10, the rate the purchase tax reports are expected to show.
            Sql(db, "REPLACE INTO PB_TaxSalesD (TaxSalesH_CODE, Tax_Code, TaxLocation_CODE) VALUES ('T14TX', 'T14VAT', '')");
            Sql(db, "REPLACE INTO PB_Customer (Customer_CODE, Name, TaxID) VALUES ('T14V', 'Vendor 14', 'TX14')");

            // A delivered bill with a tip paid in cash, and a bill on house account with a cancelled line.
            Sql(db, "INSERT INTO PB_POSH (Store_CODE, POS_CODE, HDATE, BillType, HNO, BillNumber, SaleDate, Reg_Date, Employee_CODE, Amount, Tax, Total, DiscountAmount, DeliveryCharge, TipAmount, ReturnCHK) VALUES "
                + "('9014', '01', '20261115', '10', '0001', 'T14-B1', '2026-11-15 10:00:00', '2026-11-15 09:50:00', 'SERVICE', '20', '2', '25', '0', '3', '1.5', '0'), "
                + "('9014', '01', '20261115', '10', '0002', 'T14-B2', '2026-11-15 11:00:00', '2026-11-15 11:00:00', 'SERVICE', '10', '1', '11', '0', '0', '0', '0')");
            // The second bill's cake line is marked returned with quantity -1 and amount -5. It is
            // the line the cancelled-order report and the void total are expected to show, as 5
            // with quantity 1.
            Sql(db, "INSERT INTO PB_POSD (Store_CODE, POS_CODE, HDATE, BillType, HNO, SNO, Item_CODE, ItemType, ReturnCHK, Quantity, SalesPrice, Amount, DiscountAmount) VALUES "
                + "('9014', '01', '20261115', '10', '0001', '1', 'T14-M1', 'I0100', '0', '2', '10', '20', '0'), "
                + "('9014', '01', '20261115', '10', '0002', '1', 'T14-M1', 'I0100', '0', '1', '10', '10', '0'), "
                + "('9014', '01', '20261115', '10', '0002', '2', 'T14-M2', 'I0100', '1', '-1', '5', '-5', '0')");
            // PF100 pays the first bill's 25 and PF107 the second bill's 11; the cashier-out
            // checks expect these as cash and house account.
            Sql(db, "INSERT INTO PB_POSAC (Store_CODE, POS_CODE, HDATE, BillType, HNO, SNO, PaymentType, PayAmount) VALUES "
                + "('9014', '01', '20261115', '10', '0001', '1', 'PF100', '25'), ('9014', '01', '20261115', '10', '0002', '1', 'PF107', '11')");
            // Tax lines of 2 on 20 and 1 on 10, which the sales tax summary is expected to add to
            // 3 on a taxable 30.
            Sql(db, "INSERT INTO PB_POSTAX (Store_CODE, POS_CODE, HDATE, BillType, HNO, SNO, Tax_Code, Rate, Tax, ItemAmountSum) VALUES "
                + "('9014', '01', '20261115', '10', '0001', '1', 'T14VAT', '10', '2', '20'), ('9014', '01', '20261115', '10', '0002', '1', 'T14VAT', '10', '1', '10')");
            // A bill on the previous day, outside the range of every report below except the card
            // report, so it must stay out of the seeded day's totals.
            Sql(db, "INSERT INTO PB_POSH (Store_CODE, POS_CODE, HDATE, BillType, HNO, BillNumber, SaleDate, Employee_CODE, Amount, Tax, Total) VALUES "
                + "('9014', '01', '20261114', '10', '0003', 'T14-B3', '2026-11-14 16:00:00', 'SERVICE', '8', '0', '8')");
            // The card payment carries an approval number and a masked card number, which the card
            // report is expected to return as refNumber and CardNo.
            Sql(db, "INSERT INTO PB_POSAC (Store_CODE, POS_CODE, HDATE, BillType, HNO, SNO, PaymentType, PayAmount, Appno, IDNo) VALUES "
                + "('9014', '01', '20261114', '10', '0003', '1', 'PF102', '8', 'A-771', '411111******1111')");
            // Delivery record for the first bill, matched by its bill number; its finish time is
            // the value the delivery details report is expected to give as the arrival.
            Sql(db, "INSERT INTO PB_SHIPINFOMATION (HNO, Customer, Address, StartTime, FinishTime) VALUES ('T14-B1', 'Ann', '1 Road', '2026-11-15 10:05:00', '2026-11-15 10:30:00')");
            // One shift that opens with 100 and is counted at 130 at close.
            Sql(db, "INSERT INTO PB_WorkChange (Store_CODE, POS_CODE, Employee_CODE, ProcessType, StartTime, EndTime, BeginningBalance, CashierOutAmount) VALUES "
                + "('9014', '01', 'SERVICE', '1', '2026-11-15 08:00:00', '2026-11-15 18:00:00', 100, 130)");
            // Cash put in 10 and taken out 4, a net 6 for the cash in-out report.
            Sql(db, "INSERT INTO PB_CashInOut (Store_CODE, POS_CODE, HDATE, InOutTime, InOutType, AccountName, Amount, Employee_CODE) VALUES "
                + "('9014', '01', '20261115', '2026-11-15 12:00:00', 'I', 'Float', 10, 'SERVICE'), ('9014', '01', '20261115', '2026-11-15 13:00:00', 'O', 'Milk', 4, 'SERVICE')");
            Sql(db, "REPLACE INTO PB_Account (ACCOUNT_CODE, Name) VALUES ('T14R', 'Rent')");
            // An expense of 50 plus 5 tax, 55 in all, on the Rent account inserted just above.
            Sql(db, "INSERT INTO PB_Expense (Store_CODE, HDATE, PayTime, ACCOUNT_CODE, InvoiceNumber, Amount, Tax, TotalAmount, PlacedBy) VALUES ('9014', '20261115', '2026-11-15 09:00:00', 'T14R', 'R-14', 50, 5, 55, 'SERVICE')");
            Sql(db, "INSERT INTO PB_Inventory (Store_CODE, Warehouse_CODE, Item_CODE, Qty) VALUES ('9014', '', 'T14-M1', 7)");
            // Purchase bill whose single detail is 10 units at 4: amount 40, tax 4, total 44.
            Sql(db, "INSERT INTO PB_PurchaseBill (Store_CODE, HDATE, HNO, Customer_CODE, Status, Reg_Date) VALUES ('9014', '20261115', '000001', 'T14V', 'C', '2026-11-15 08:30:00')");
            Sql(db, "INSERT INTO PB_PurchaseBillDetail (Store_CODE, HDATE, HNO, INO, Status, Item_CODE, TaxSalesH_CODE, InQty, Price, Amount, Tax, TotalAmount) VALUES "
                + "('9014', '20261115', '000001', '1', 'C', 'T14-M1', 'T14TX', 10, 4, 40, 4, 44)");
        }

        [Fact]
        public void EachReportAnswersFromItsOwnRowsAndIsEmptyOnADayWithoutBills()
        {
            IAccessLayer db = Database();
            // Seed must run before any report call, since it is the only thing that creates the
            // rows the assertions count on.
            Seed(db);
            // The range arguments are yyyyMMdd strings; passing d as both start and end limits
            // each report to the one seeded day.
            const string s = "9014", d = "20261115";

            // Both bills' tax lines use the one tax, so the summary has a single entry: 2 + 1 = 3
            // tax on 20 + 10 = 30 taxable.
            var salesTax = ReportsRepository.Rep_Get_Sales_Tax_Summary(s, d, d);
            Assert.Equal(("VAT 14", 3m), (salesTax.TaxesList.Single().TaxName, salesTax.TaxesList.Single().TaxAmount));
            Assert.Equal(30m, salesTax.TaxDetailsList.Single().TaxableAmount);
            var salesTaxDetails = ReportsRepository.Rep_Get_Sales_Tax_Details(s, d, d);
            // The details give one tax line per bill, in bill order, identified by the bills'
            // BillNumber values.
            Assert.Equal(new[] { 2m, 1m }, salesTaxDetails.SalesTaxList.Select(t => t.Tax));
            Assert.Equal(new[] { "T14-B1", "T14-B2" }, salesTaxDetails.TaxDetailsList.Select(t => t.ReceiptNumber));

            // Only the purchase bill counts here: tax 4 at the linked rate 10 on the taxable 40.
            var purchaseTax = ReportsRepository.Rep_Get_Purchase_Tax_Summary(s, d, d);
            Assert.Equal(4m, purchaseTax.PurchaseTaxBasicList.Single().TaxAmount);
            Assert.Equal((10m, 40m), (purchaseTax.PurchaseTaxDetailsList.Single().TaxRate, purchaseTax.PurchaseTaxDetailsList.Single().TaxableAmount));
            var purchaseTaxDetails = ReportsRepository.Rep_Get_Purchase_Tax_Details(s, d, d);
            // The expected invoice number is the store code, the bill day and the purchase HNO
            // joined together; the name and the tax number come from the vendor row.
            Assert.Equal(("901420261115000001", "Vendor 14", 44m), (purchaseTaxDetails.PurchaseTaxBasicList.Single().InvoiceNumber, purchaseTaxDetails.PurchaseTaxBasicList.Single().Name, purchaseTaxDetails.PurchaseTaxBasicList.Single().TotalAmount));
            Assert.Equal(("TX14", 10m, 4m), (purchaseTaxDetails.PurchaseTaxInfoList.Single().TaxNumber, purchaseTaxDetails.PurchaseTaxInfoList.Single().TaxRate, purchaseTaxDetails.PurchaseTaxInfoList.Single().VAT));

            // Only the first bill has a delivery charge and a shipping row, and each delivery list
            // is expected to hold that bill alone: total 25 (20 + 2 tax + 3 charge), charge 3, and
            // its two teas.
            var delivery = ReportsRepository.Rep_Get_Delivery_Sales_Report(s, d, d);
            Assert.Equal(25m, delivery.DeliveryTotalList.Single().TotalAmount);
            Assert.Equal(3m, delivery.DeliveryDetailsList.Single().DeliveryCharge);
            Assert.Equal(("Tea 14", 2m), (delivery.ItemDetailsList.Single().Name, delivery.ItemDetailsList.Single().Quantity));
            var deliveryDetails = ReportsRepository.Rep_Get_Delivery_Details(s, d, d);
            Assert.Equal(("Ann", "1 Road", "2026-11-15 10:30:00"), (deliveryDetails.DeliveryDetailsList.Single().CustomerName, deliveryDetails.DeliveryDetailsList.Single().Address, deliveryDetails.DeliveryDetailsList.Single().ArrivalDate));
            var deliverySales = ReportsRepository.Rep_Get_Delivery_Sales(s, d, d);
            // CheckNumber is the bill's HNO, not its BillNumber.
            Assert.Equal(("0001", 3m), (deliverySales.DeliverySalesBasicList.Single().CheckNumber, deliverySales.DeliverySalesBasicList.Single().DeliveryCharge));
            Assert.Equal(25m, deliverySales.DeliverySaleDetailsList.Single().TotalAmount);

            // The returned cake line is expected with its amount and quantity as positive numbers,
            // 5 and 1, under the second bill's HNO.
            var cancelled = ReportsRepository.Rep_Get_Cancelled_Order(s, d, d);
            Assert.Equal(("0002", 5m), (cancelled.OrderList.Single().CheckNumber, cancelled.OrderList.Single().TotalAmount));
            Assert.Equal(("Cake 14", 1m), (cancelled.OrderDetailsList.Single().ItemNumber, cancelled.OrderDetailsList.Single().Quantity));

            // The tip of 1.5 comes from the first bill. Both bills share one employee, and the
            // employee record's 36 equals their payments, 25 + 11.
            var gratuity = ReportsRepository.Rep_Get_Gratuity(s, d, d);
            Assert.Equal(1.5m, gratuity.BasicGratuityList.Single().TipAmount);
            Assert.Equal("0001", gratuity.EmployeeGratuityDetailsList.Single().CheckNumber);
            Assert.Equal((36m, 1.5m), (gratuity.EmployeeGratuityRecordList.Single().PaymentAmount, gratuity.EmployeeGratuityRecordList.Single().TipAmount));

            var cash = ReportsRepository.Rep_Get_Cash_In_Out(s, d, d);
            Assert.Equal(6m, cash.CashInOutBasicList.Single().TotalAmount);
            Assert.Equal(new[] { "In", "Out" }, cash.CashInOutDetailsList.Select(c => c.Class));

            // The shift: 100 to begin, 25 in cash sales, 10 put in, 4 taken out: 131 in the register, 130 counted.
            var cashierOut = ReportsRepository.Rep_Get_CashierOut(s, d, d);
            Assert.Equal("01", cashierOut.cashierOutInfoList.Single().POSID);
            var shift = cashierOut.CashierOutDetailsList.Single();
            // Over/short is the counted amount less the expected one: 130 - 131 = -1.
            Assert.Equal((131m, -1m), (shift.cashInOut.TotalCashInRegister, shift.cashInOut.CashOverShort));
            Assert.Equal(36m, shift.Sales.Total);
            // The sales total of 36 is the two bills' payments; the tendered figures split it into
            // PF100 as cash 25 and PF107 as house account 11.
            Assert.Equal((36m, 25m, 11m), (shift.TenderedSales.TenderedTotal, shift.TenderedSales.Cash, shift.TenderedSales.HouseAccount));
            // The void total is the returned cake line's 5.
            Assert.Equal(5m, shift.OtherActivity.VoidTotal);
            Assert.Equal(11m, shift.HouseAccountSummary.HouseAccountAmount);

            // Tea's stock is the 7 in the seeded inventory row; the report is called once for each
            // of the two lists read.
            Assert.Equal(("Tea 14", 7m), (ReportsRepository.Rep_Get_Inventory_Status_Report(s, d, d).InventoryItemDetailsList.Single().Item, ReportsRepository.Rep_Get_Inventory_Status_Report(s, d, d).InventoryItemBasicList.Single().Quantity));
            var expenses = ReportsRepository.Rep_Get_Expenses_Report(s, d, d);
            Assert.Equal(("Rent", 55m), (expenses.ExpenseDetailsList.Single().AccountName, expenses.ExpenseDetailsList.Single().TotalAmount));
            // Profit and loss: the sales per item (tea and the cancelled cake), the details per day.
            var profitLoss = ReportsRepository.Rep_Get_Profit_Loss(s, d, d);
            Assert.Equal(2, profitLoss.ProfitLossSalesList.Count);
            // The day's total of 25 equals the item lines' amounts, 20 + 10 - 5, not the bills'
            // totals of 36.
            Assert.Equal((d, 25m), (profitLoss.ProfitLossDetailsList.Single().Date, profitLoss.ProfitLossDetailsList.Single().TotalAmount));

            // The card sale is on the previous day, so this report alone is run over that date.
            var cards = ReportsRepository.Rep_Get_Sales_ByCard(s, "20261114", "20261114");
            Assert.Equal(("PF102", 8m), (cards.CardTotalList.Single().CardType, cards.CardTotalList.Single().TotalAmount));
            var card = cards.CardSalesDetailsList.Single();
            Assert.Equal(("0003", 8m, "A-771", "411111******1111"), (card.CheckNumber, card.PaidAmountViaCard, card.refNumber, card.CardNo));

            // The day after has no rows for the store, so each report's main list is expected to
            // be empty rather than null or an error.
            const string next = "20261116";
            Assert.Empty(ReportsRepository.Rep_Get_Sales_Tax_Summary(s, next, next).TaxesList);
            Assert.Empty(ReportsRepository.Rep_Get_Sales_Tax_Details(s, next, next).TaxDetailsList);
            Assert.Empty(ReportsRepository.Rep_Get_Purchase_Tax_Summary(s, next, next).PurchaseTaxBasicList);
            Assert.Empty(ReportsRepository.Rep_Get_Purchase_Tax_Details(s, next, next).PurchaseTaxInfoList);
            Assert.Empty(ReportsRepository.Rep_Get_Delivery_Sales_Report(s, next, next).ItemDetailsList);
            Assert.Empty(ReportsRepository.Rep_Get_Delivery_Details(s, next, next).DeliveryDetailsList);
            Assert.Empty(ReportsRepository.Rep_Get_Delivery_Sales(s, next, next).DeliverySaleDetailsList);
            Assert.Empty(ReportsRepository.Rep_Get_Cancelled_Order(s, next, next).OrderList);
            Assert.Empty(ReportsRepository.Rep_Get_Gratuity(s, next, next).EmployeeGratuityRecordList);
            Assert.Empty(ReportsRepository.Rep_Get_Cash_In_Out(s, next, next).CashInOutDetailsList);
            Assert.Empty(ReportsRepository.Rep_Get_CashierOut(s, next, next).CashierOutDetailsList);
            Assert.Empty(ReportsRepository.Rep_Get_Expenses_Report(s, next, next).ExpenseDetailsList);
            Assert.Empty(ReportsRepository.Rep_Get_Sales_ByCard(s, next, next).CardSalesDetailsList);
        }
    }
}
