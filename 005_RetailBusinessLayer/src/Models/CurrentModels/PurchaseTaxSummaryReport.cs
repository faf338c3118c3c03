/*
 * Holds purchase tax totals by tax name, plus a detail list with code, rate, taxable amount and
 * tax amount.
 */
using System.Collections.Generic;

namespace Retail.BusinessLayer.Models.CurrentModels
{
    public class PurchaseTaxSummaryReport
    {
        public class PurchaseTaxSummaryReportSubmission
        {
            public List<PurchaseTaxBasic> PurchaseTaxBasicList { get; set; }
            public List<PurchaseTaxDetails> PurchaseTaxDetailsList { get; set; }
        }

        public class PurchaseTaxBasic
        {
            public string TaxName { get; set; }
            public decimal TaxAmount { get; set; }
        }

        /// <summary>
        /// Inside this class the name PurchaseTaxDetails means this nested type, hiding the
        /// top-level PurchaseTaxDetails class in the same namespace; the list above holds this one.
        /// </summary>
        public class PurchaseTaxDetails
        {
            public string TaxName { get; set; }
            public string TaxCode { get; set; }
            public decimal TaxRate { get; set; }
            public decimal TaxableAmount { get; set; }
            public decimal TaxAmount { get; set; }
        }
    }
}
