/*
 * Holds data only: a submission pairs a list of short rows with a list of full rows, and both
 * kinds of row carry pay time and account name as strings.
 */
using System.Collections.Generic;

namespace Retail.BusinessLayer.Models.CurrentModels
{
    public class Expense
    {
        public class ExpenseReportSubmission
        {
            public List<ExpenseBasic> ExpenseBasicList { get; set; }
            public List<ExpenseDetails> ExpenseDetailsList { get; set; }
        }
        public class ExpenseBasic
        {
            /// <summary>
            /// Pay time is kept as text, so any ordering or date filtering on it works on strings
            /// unless a consumer parses it first.
            /// </summary>
            public string PayTime { get; set; }
            public string AccountName { get; set; }
        }
        public class ExpenseDetails
        {
            public string PayTime { get; set; }
            public string AccountName { get; set; }
            public string InvoiceNumber { get; set; }
            public decimal Tax { get; set; }
            public decimal TotalAmount { get; set; }
            public decimal Amount { get; set; }
            public string PlacedBy { get; set; }
            public string Notes { get; set; }
        }
    }
}
