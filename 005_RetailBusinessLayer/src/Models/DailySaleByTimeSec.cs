/*
 * Holds starting and ending snapshots for a time-section sales report, each made of a per-POS list
 * and a per-time list. TimeSale keeps TimeSales and SumSales as separate stored values, and no
 * accumulation happens here.
 */
using System.Collections.Generic;

namespace Retail.BusinessLayer.Models
{
    public class DailySaleByTimeSec
    {
        public List<POSSales> StartingPOSSales { get; set; }
        public List<POSSales> EndingPOSSales { get; set; }
        public List<TimeSale> StartingTimeSales { get; set; }
        public List<TimeSale> EndingTimeSales { get; set; }

        public class POSSales
        {
            public string POSName { get; set; }
            public int SalesCount { get; set; }
            public decimal Sales { get; set; }
            public decimal CustomerTransactions { get; set; }
        }
        public class TimeSale
        {
            public string Time { get; set; }
            public int SalesCount { get; set; }
            public decimal TimeSales { get; set; }
            public decimal SumSales { get; set; }
        }
    }
}
