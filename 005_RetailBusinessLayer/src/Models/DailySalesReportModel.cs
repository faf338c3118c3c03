/*
 * Holds store and POS codes with their display names plus a KeyCode. MonthlySalesReport lists
 * these as POSDetails.
 */
namespace Retail.BusinessLayer.Models
{
    public class DailySalesReportModel
    {
        public string KeyCode { get; set; }
        public string Store_CODE { get; set; }
        public string POS_CODE { get; set; }
        public string StoreName { get; set; }
        public string POSName { get; set; }
    }
}
