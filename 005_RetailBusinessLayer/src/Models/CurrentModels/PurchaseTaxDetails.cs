/*
 * Holds a report model that pairs a list of per-invoice totals with a list of line rows carrying
 * quantity, price, tax rate, VAT and total.
 */
using System.Collections.Generic;

namespace Retail.BusinessLayer.Models.CurrentModels
{
    /// <summary>
    /// The nested PurchaseTaxBasic is a different type from
    /// PurchaseTaxSummaryReport.PurchaseTaxBasic despite the shared name, so code that uses both
    /// must qualify each by its outer class.
    /// </summary>
    public class PurchaseTaxDetails
    {
        public class PurchaseTaxDetailsReportModel
        {
            public List<PurchaseTaxBasic> PurchaseTaxBasicList { get; set; }
            public List<PurchaseTaxInfo> PurchaseTaxInfoList { get; set; }
        }

        public class PurchaseTaxBasic
        {
            public string InvoiceNumber { get; set; }
            public string Name { get; set; }
            public decimal TotalAmount { get; set; }
        }

        public class PurchaseTaxInfo
        {
            public string DateTime { get; set; }
            public string InvoiceNumber { get; set; }
            public string TaxNumber { get; set; }
            public string Name { get; set; }
            public decimal Quantity { get; set; }
            public decimal Price { get; set; }
            public decimal TaxRate { get; set; }
            public decimal VAT { get; set; }
            public decimal TotalAmount { get; set; }
        }
    }
}
