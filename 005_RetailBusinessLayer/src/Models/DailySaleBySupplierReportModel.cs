/*
 * One item row for a sales-by-supplier report. It combines vendor details with item identity,
 * unit, quantity, sales amounts and three cost figures: standard, average and last buying price.
 * The costs sit beside SupplyPrice as independent values, and nothing here derives a margin or
 * NetSales from them.
 */
namespace Retail.BusinessLayer.Models
{
    public class DailySaleBySupplierReportModel
    {
        public string VendorCODE { get; set; }
        public string VendorName { get; set; }
        public string Phone { get; set; }
        public string UserGroupName { get; set; }
        public string Address { get; set; }
        public string ItemName { get; set; }
        public string Item_CODE { get; set; }
        public string Standard { get; set; }
        public string UnitCode { get; set; }
        public string Barcode { get; set; }
        public string DESC1 { get; set; }
        public string DESC2 { get; set; }
        public string DESC3 { get; set; }
        public string UnitName { get; set; }
        public decimal Quantity { get; set; }
        public decimal SupplyPrice { get; set; }
        public decimal Tax { get; set; }
        public decimal TotalSales { get; set; }
        public decimal DiscountAmount { get; set; }
        public decimal NetSales { get; set; }
        public decimal StandardCost { get; set; }
        public decimal AvgCost { get; set; }
        public decimal LastBuyingPrice { get; set; }
    }
}
