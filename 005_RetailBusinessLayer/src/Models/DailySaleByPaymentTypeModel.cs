/*
 * A flat daily row keyed by the HDATE string, splitting sales by payment type, with Cnt as an
 * integer count beside the decimal amounts. Every payment column defaults to zero, so on a partly
 * filled row the missing kinds read as no payment.
 */
namespace Retail.BusinessLayer.Models
{
    public class DailySaleByPaymentTypeModel
    {
        public string HDATE { get; set; }
        public decimal NetSales { get; set; }
        public decimal TotalSales { get; set; }
        public decimal DiscountAmount { get; set; }
        public decimal PaymentCash { get; set; }
        public decimal PaymentCheck { get; set; }
        public decimal PaymentCard { get; set; }
        public decimal PaymentDebit { get; set; }
        public decimal PaymentStoreCredit { get; set; }
        public decimal PaymentPoint { get; set; }
        public decimal PaymentGift { get; set; }
        public decimal PaymentEBT { get; set; }
        public decimal PaymentBank { get; set; }
        public decimal PaymentHouseAcct { get; set; }
        public decimal PaymentExtra { get; set; }
        public decimal PaymentOfflineCredit { get; set; }
        public decimal PaymentETC { get; set; }
        public decimal PaymentCardTotal { get; set; }
        public int Cnt { get; set; }
    }
}
