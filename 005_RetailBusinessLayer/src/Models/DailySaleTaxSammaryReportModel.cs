/*
 * A per-store, per-tax-name row pairing a tax amount with its net sales and total amount.
 */
namespace Retail.BusinessLayer.Models
{
    public class DailySaleTaxSammaryReportModel
    {
        public string Store_CODE { get; set; }
        public string TaxName { get; set; }
        public decimal Tax { get; set; }
        public decimal NetSales { get; set; }
        public decimal TotalAmount { get; set; }
    }
}
