/*
 * Pairs a list of store and POS identities with monthly detail rows. Each detail row holds a
 * quantity and an amount per store and POS, plus RowNumber and SortNumber integers.
 */
using System.Collections.Generic;

namespace Retail.BusinessLayer.Models
{
    public class MonthlySalesReportModel
    {
        public class MonthlySalesReport
        {
            public List<DailySalesReportModel> POSDetails { get; set; }
            public List<MonthlySalesReportDetails> monthlySalesReportDetails { get; set; }
        }

        public class MonthlySalesReportDetails
        {
            public string Store_CODE { get; set; }
            public string StoreName { get; set; }
            public string POS_CODE { get; set; }
            public string POSName { get; set; }
            /// <summary>
            /// RowNumber and SortNumber are stored as given, and this type applies no ordering
            /// itself.
            /// </summary>
            public int RowNumber { get; set; }
            public decimal Quantity { get; set; }
            public decimal Amount { get; set; }
            public int SortNumber { get; set; }
        }
    }
}
