/*
 * Carries a cash in/out report as a list of per-date totals and a list of individual entries. The
 * summary rows and the detail rows share no key field; the only thing they have in common is date
 * text.
 */
using System.Collections.Generic;

namespace Retail.BusinessLayer.Models.CurrentModels
{
    public class CashInOut
    {
        public class CashInOutReportSubmission
        {
            public List<CashInOutBasic> CashInOutBasicList { get; set; }
            public List<CashInOutDetails> CashInOutDetailsList { get; set; }
        }
        public class CashInOutBasic
        {
            public string Date { get; set; }
            public decimal TotalAmount { get; set; }
        }
        public class CashInOutDetails
        {
            /// <summary>
            /// Date and time are stored as a string and are never parsed here.
            /// </summary>
            public string DateTime { get; set; }
            public string Counter { get; set; }
            public string Class { get; set; }
            public string AccountName { get; set; }
            public decimal Amount { get; set; }
            public string PlacedBy { get; set; }
            public string Note { get; set; }
        }
    }
}
