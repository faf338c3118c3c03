/*
 * Holds per-employee sales data: a totals list of name and amount, and a details list with sale
 * count, subtotal, discount, tip, surcharge, tax and total.
 */
using System.Collections.Generic;

namespace Retail.BusinessLayer.Models.CurrentModels
{
    public class SalesByCashier
    {
        public class SalesByCashierSubmission
        {
            public List<EmployeeTotals> EmployeeTotalsList { get; set; }

            public List<EmployeeDetails> EmployeeDetailsList { get; set; }
        }
        
        public class EmployeeTotals
        {
            public string EmployeeName { get; set; }
            public decimal TotalAmount { get; set; }
        }

        public class EmployeeDetails
        {
            public string EmployeeName { get; set; }
            /// <summary>
            /// SalesCount is the only integer field; the rest are decimals set independently, with
            /// no rule tying them to TotalAmount.
            /// </summary>
            public int SalesCount { get; set; }
            public decimal Subtotal { get; set; }
            public decimal DiscountAmount { get; set; }
            public decimal TipAmount { get; set; }
            public decimal Surcharge { get; set; }
            public decimal Tax { get; set; }
            public decimal TotalAmount { get; set; }
        }
    }
}
