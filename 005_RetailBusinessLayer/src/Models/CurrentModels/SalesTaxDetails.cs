/*
 * Pairs a per-receipt tax list with per-receipt rows that give timestamp, reference, taxable
 * amount and tax amount.
 */
using System.Collections.Generic;

namespace Retail.BusinessLayer.Models.CurrentModels
{
    public class SalesTaxDetails
    {
        public class SalesTaxDetailsSubmission
        {
            public List<SalesTaxTotal> SalesTaxList { get; set; }
            public List<TaxDetails> TaxDetailsList { get; set; }
        }

        public class SalesTaxTotal
        {
            public string ReceiptNumber { get; set; }
            public decimal Tax { get; set; }
        }

        /// <summary>
        /// This TaxDetails differs from SalesTaxSummary.TaxDetails, so qualify each by its outer
        /// class when both are in scope.
        /// </summary>
        public class TaxDetails
        {
            public string DateTime { get; set; }
            public string ReceiptNumber { get; set; }
            public string ReferenceNumber { get; set; }
            public decimal TaxableAmount { get; set; }
            public decimal TaxAmount { get; set; }
        }
    }
}
