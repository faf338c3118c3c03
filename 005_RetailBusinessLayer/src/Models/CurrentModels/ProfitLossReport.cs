/*
 * Holds profit and loss report data: the submission carries a per-date summary list, a per-item
 * sales list and a per-date detail list, all dated by strings.
 */
using System.Collections.Generic;

namespace Retail.BusinessLayer.Models.CurrentModels
{
    public class ProfitLossReport
    {
        public class ProfitLossReportSubmission
        {
            public List<ProfitLossBasic> ProfitLossBasicList { get; set; }
            public List<ProfitLossSales> ProfitLossSalesList { get; set; }
            public List<ProfitLossDetails> ProfitLossDetailsList { get; set; }
        }

        public class ProfitLossBasic
        {
            public string Date { get; set; }
            public decimal ProfitLoss { get; set; }
        }

        /// <summary>
        /// Cost, Profit and Margin are plain settable fields with no computed getters, so nothing
        /// here keeps Profit equal to TotalAmount minus Cost; whoever fills the row sets each
        /// value.
        /// </summary>
        public class ProfitLossSales
        {
            public string Date { get; set; }
            public string ItemName { get; set; }
            public decimal Quantity { get; set; }
            public decimal UnitPrice { get; set; }
            public decimal TotalAmount { get; set; }
            public decimal Cost { get; set; }
            public decimal Profit { get; set; }
            public decimal Margin { get; set; }
        }

        public class ProfitLossDetails
        {
            public string Date { get; set; }
            public decimal TotalAmount { get; set; }
            public decimal Cost { get; set; }
            public decimal Profit { get; set; }
            public decimal Margin { get; set; }
        }
    }
}
