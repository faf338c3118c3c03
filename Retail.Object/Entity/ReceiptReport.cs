/*
 * Holds a till's closing report as printable text: ReceiptReport keeps the scalar totals, a list
 * for each section (batches, cash flow, payments, department and hourly sales), and one
 * ReportSales summary. A new report already has all of its lists and the summary created. Clear
 * returns the same instance to that state so the next load can fill it again.
 */
using System.Collections.Generic;

namespace Retail.Object
{
    /// <summary>
    /// The till's closing report (sp_PB_POSReceiptReport_GetAll), as the receipt prints it:
    /// amounts are formatted text.
    /// </summary>
    public class ReceiptReport
    {
        public string ReportDate { get; set; }
        public string ReportTime { get; set; }
        public string CashDrawOpenCount { get; set; }
        /// <summary>Cash at the openings and closings of all batches.</summary>
        public string OpeningTotal { get; set; }
        public string ClosingTotal { get; set; }
        /// <summary>Sales with the opening cash.</summary>
        public string SalesTotal { get; set; }
        /// <summary>Signed cash flow with the closing cash.</summary>
        public string CashFlowTotal { get; set; }
        /// <summary>CashFlowTotal less SalesTotal.</summary>
        public string DiffAmount { get; set; }

        /// <summary>
        /// These lists are created with the report and Clear never replaces them; Clear calls Clear
        /// on each one, so setting any of them to null would make Clear throw.
        /// </summary>
        public List<ReportHeader> ReportHeaderList { get; set; } = new List<ReportHeader>();
        public List<ReportCashFlow> ReportCashFlowList { get; set; } = new List<ReportCashFlow>();
        /// <summary>
        /// This is the only section held as a single object rather than a list: one sales summary
        /// per report.
        /// </summary>
        public ReportSales ReportSales { get; set; } = new ReportSales();
        public List<ReportPayments> ReportPaymentsList { get; set; } = new List<ReportPayments>();
        public List<ReportDepartmentSales> ReportDepartmentSalesList { get; set; } = new List<ReportDepartmentSales>();
        public List<ReportHourlySales> ReportHourlySalesList { get; set; } = new List<ReportHourlySales>();

        /// <summary>Empties the report for another load.</summary>
        public void Clear()
        {
            // Clear sets the scalars back to null, the value they have on a new report, not to
            // empty text.
            ReportDate = ReportTime = CashDrawOpenCount = null;
            OpeningTotal = ClosingTotal = SalesTotal = CashFlowTotal = DiffAmount = null;
            // Clear empties the lists in place, so a reference to one of them taken before Clear
            // still points to the report's list afterwards.
            ReportHeaderList.Clear();
            ReportCashFlowList.Clear();
            // ReportSales has no Clear of its own, so it is replaced; a reference to the old
            // summary keeps its old values.
            ReportSales = new ReportSales();
            ReportPaymentsList.Clear();
            ReportDepartmentSalesList.Clear();
            ReportHourlySalesList.Clear();
        }
    }

    /// <summary>A batch (shift) of the report.</summary>
    public class ReportHeader
    {
        public string POSName { get; set; }
        public string StartDate { get; set; }
        public string StartTime { get; set; }
        public string EndDate { get; set; }
        public string EndTime { get; set; }
        public string Batch { get; set; }
        public string BatchStatus { get; set; }
        public string ProcessType { get; set; }
        public string SaleReadyAmount { get; set; }
        public string CashierCashTotal { get; set; }
    }

    /// <summary>Cash in or out of an account.</summary>
    public class ReportCashFlow
    {
        public string ACCOUNT_CODE { get; set; }
        public string AccountName { get; set; }
        /// <summary>D (in) or C (out).</summary>
        public string DCSection { get; set; }
        public string Count { get; set; }
        public string Amount { get; set; }
    }

    public class ReportSales
    {
        public string TenderAmount { get; set; }
        public string ItemAmount { get; set; }
        public string ReturnItemAmount { get; set; }
        public string ChangeAmount { get; set; }
        public string DiscountAmount { get; set; }
        public string CustomerCount { get; set; }
        public string Tax { get; set; }
        public string ShipAmount { get; set; }
        public string DEPOSIT { get; set; }
        public string CreditAmount { get; set; }
        public string ItemCost { get; set; }
        public string CommissionAmount { get; set; }
        public string VoucherAmount { get; set; }
        public string ReturnVoucherAmount { get; set; }
    }

    /// <summary>A tender's line; Status is Over/Short/Even, or Count where SaleAmount holds a count.</summary>
    public class ReportPayments
    {
        public string PaymentType { get; set; }
        public string Name { get; set; }
        public string SaleAmount { get; set; }
        public string SaleCount { get; set; }
        public string Status { get; set; }

        /// <summary>A blank line between the blocks of the list.</summary>
        public static ReportPayments GetNewObject()
        {
            // Every field is empty text here, whereas a ReportPayments made with new has all of
            // its fields null.
            return new ReportPayments()
            {
                PaymentType = string.Empty,
                Name = string.Empty,
                SaleAmount = string.Empty,
                SaleCount = string.Empty,
                Status = string.Empty
            };
        }
    }

    public class ReportDepartmentSales
    {
        public string LargeCategorizedItem { get; set; }
        public string SaleAmount { get; set; }
        public string SaleCount { get; set; }
        public string SaleWeight { get; set; }
    }

    public class ReportHourlySales
    {
        public string Hour { get; set; }
        public string SaleAmount { get; set; }
        public string SaleCount { get; set; }
        public string SaleWeight { get; set; }
    }
}
