/*
 * A daily sales summary row identified by store, POS and date fields. It holds display names
 * beside the codes, price, tax, total and discount amounts, and then the same payment-method
 * columns as DailySales rows. Unlike DailySales it carries no bill or item keys, so its fields
 * alone cannot match a row back to individual bills. The payment columns default to zero when
 * unset.
 */
namespace Retail.BusinessLayer.Models
{
    public class DailySalesSummaryReportModel
    {
        public string Store_CODE { get; set; }
        public string POS_CODE { get; set; }
        public string StoreName { get; set; }
        public string POSName { get; set; }
        public string HDATE { get; set; }
        public string SaleDate { get; set; }
        /// <summary>
        /// SalesPrice, TotalAmt and DiscountAmount are stored values with no recomputation, so a
        /// row reads exactly as it was filled.
        /// </summary>
        public decimal SalesPrice { get; set; }
        public decimal Tax { get; set; }
        public decimal TotalAmt { get; set; }
        public decimal DiscountAmount { get; set; }
        public decimal VoucherAmount { get; set; }
        public decimal ShipAmount { get; set; }
        public decimal DEPOSIT { get; set; }
        public decimal PaymentCash { get; set; }                    
        public decimal PaymentCheck { get; set; }                   
        public decimal PaymentCard { get; set; }                  
        public decimal PaymentETC { get; set; }                   
        public decimal PaymentDebit { get; set; }                  
        public decimal PaymentStoreCredit { get; set; }             
        public decimal PaymentPoint { get; set; }                 
        public decimal PaymentGift { get; set; }                    
        public decimal PaymentEBT { get; set; }                    
        public decimal PaymentBank { get; set; }                    
        public decimal PaymentHouseAcct { get; set; }              
        public decimal PaymentExtra { get; set; }                  
        public decimal PaymentOfflineCredit { get; set; }          
        public decimal PaymentCardTotal { get; set; }               
        public decimal StoreCreditPayment { get; set; }             
        public decimal CreditAmount { get; set; }
    }
}
