/*
 * Gathers everything a dashboard needs in one DashboardSubmission: an integer period, a from/to
 * range held as strings, chart points built from DateValuePair, and ranked lists for sales by
 * type, hour and employee plus top and low items and categories. All four ranked lists reuse the
 * OrderInfo row. Each plural wrapper class, such as SalesByType, wraps one list of its matching
 * row type, whereas DashboardSubmission holds those row lists directly.
 */
using System.Collections.Generic;

namespace Retail.BusinessLayer.Models.CurrentModels
{
    public class Dashboard
    {
        public class DashboardSubmission
        {
            public int Period { get; set; }
            public DateTimeRange DateTimeRange { get; set; }
            public List<OverviewCharts> OverviewCharts { get; set; }
            public List<SaleByType> SalesByType { get; set; }
            public List<SaleByHour> SalesByHour { get; set; }
            public List<SaleByEmployees> SalesByEmployees { get; set; }
            public List<OrderInfo> TopItems { get; set; }
            public List<OrderInfo> TopCategories { get; set; }
            public List<OrderInfo> LowItems { get; set; }
            public List<OrderInfo> LowCategories { get; set; }
        }
        public class DateTimeRange
        {
            public string From { get; set; }
            public string To { get; set; }
        }
        /// <summary>
        /// Each property is a single DateValuePair, not a list, so one instance holds one point for
        /// each of eight series. DashboardSubmission keeps a list of these instances.
        /// </summary>
        public class OverviewCharts
        {
            public DateValuePair TotalSalesSeriesValues { get; set; }
            public DateValuePair TotalCostSeriesValues { get; set; }
            public DateValuePair TotalExpenseSeriesValues { get; set; }
            public DateValuePair TotalGrossProfitSeriesValues { get; set; }
            public DateValuePair TotalNetProfitSeriesValues { get; set; }
            public DateValuePair TotalTaxSeriesValues { get; set; }
            public DateValuePair TotalAmountSeriesValues { get; set; }
            public DateValuePair TotalDiscountSeriesValues { get; set; }
        }
        public class DateValuePair
        {
            public string Date { get; set; }
            public decimal Value { get; set; }
            /// <summary>
            /// Declaring the two-argument constructor removes the implicit parameterless one. This
            /// constructor keeps new DateValuePair() and object initializers working, and it sets
            /// the same null and zero that field defaults would give.
            /// </summary>
            public DateValuePair() { this.Date = null; this.Value = decimal.Zero; }
            /// <summary>
            /// The parameters shadow the properties, which is why the assignments use this. For
            /// example, new DateValuePair(d, 12.5m) sets Value to 12.5 and Date to d.
            /// </summary>
            public DateValuePair(string Date, decimal Value)
            {
                this.Date = Date; this.Value = Value;
            }
        }
        public class SalesByType
        {
            public List<SaleByType> SaleByType { get; set; }
        }
        public class SaleByType
        {
            public string BusinessType { get; set; }
            public int SaleCount { get; set; }
            public decimal SaleAmt { get; set; }
        }
        public class SalesByHour
        {
            public List<SaleByHour> SaleByHours { get; set; }
        }
        public class SaleByHour
        {
            public string Hour { get; set; }
            public int SaleCountByHour { get; set; }
            public decimal SaleAmtByHour { get; set; }
        }
        public class SalesByEmployees
        {
            public List<SaleByEmployees> SaleByEmployees { get; set; }
        }
        public class SaleByEmployees
        {
            public string EmployeeName { get; set; }
            public int SalesCount { get; set; }
            public decimal SalesAmount { get; set; }
            public string GroupName { get; set; }
        }
        public class TopItems
        {
            public List<OrderInfo> TopItem { get; set; }
        }
        public class TopCategories
        {
            public List<OrderInfo> TopCategory { get; set; }
        }
        public class LowItems
        {
            public List<OrderInfo> LowItem { get; set; }
        }
        public class LowCategories
        {
            public List<OrderInfo> LowCategory { get; set; }
        }
        /// <summary>
        /// Shared row shape for the top and low item and category lists. Qty and Amt are decimals,
        /// so fractional quantities fit, while SalesCount is a whole count.
        /// </summary>
        public class OrderInfo
        {
            public int OrderByType { get; set; }
            public string Name { get; set; }
            public decimal Qty { get; set; }
            public decimal Amt { get; set; }
            public int SalesCount { get; set; }
        }
    }
}
