/*
 * Holds tax totals by tax name, plus per-tax detail rows with code, rate, taxable amount and tax
 * amount.
 */
using System.Collections.Generic;

namespace Retail.BusinessLayer.Models.CurrentModels
{
    public class SalesTaxSummary
    {
        public class SalesTaxSummarySubmission
        {
            public List<Taxes> TaxesList { get; set; }
            public List<TaxDetails> TaxDetailsList { get; set; }
        }
        

        public class Taxes
        {
            public string TaxName { get; set; }
            public decimal TaxAmount { get; set; }
        }

        public class TaxDetails
        {
            public string TaxName { get; set; }
            public string TaxCode { get; set; }
            /// <summary>
            /// TaxRate is a string here, unlike the decimal rates in the purchase tax models, so it
            /// must be parsed before any arithmetic.
            /// </summary>
            public string TaxRate { get; set; }
            public decimal TaxableAmount { get; set; }
            public decimal TaxAmount { get; set; }
        }

    }
}
