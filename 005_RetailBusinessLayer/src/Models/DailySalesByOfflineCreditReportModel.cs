/*
 * Pairs an offline credit pay type label with its total paid amount.
 */
namespace Retail.BusinessLayer.Models
{
    public class DailySalesByOfflineCreditReportModel
    {
        public string OfflineCreditPayType { get; set; }
        public decimal TotalPayAmount { get; set; }
    }
}
