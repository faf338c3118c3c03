/*
 * Holds data only, with no logic: the nested submission type bundles three lists, and the three
 * row types beside it are what those lists hold; nothing here computes or checks totals.
 */
using System.Collections.Generic;

namespace Retail.BusinessLayer.Models.CurrentModels
{
    public class DeliverySalesReport
    {
        /// <summary>
        /// None of the lists has an initializer, so each is null until a caller assigns it, and
        /// reading Count or looping over one before then throws.
        /// </summary>
        public class DeliverySalesReportSubmission
        {
            public List<DeliveryTotal> DeliveryTotalList { get; set; }
            public List<ItemsSold> ItemDetailsList { get; set; }
            public List<DeliveryDetails> DeliveryDetailsList { get; set; }
        }

        public class DeliveryTotal
        {
            public string CheckNum { get; set; }
            public decimal TotalAmount { get; set; }
        }

        public class ItemsSold
        {
            public string Name { get; set; }
            public decimal UnitPrice { get; set; }
            public decimal Quantity { get; set; }
            public decimal TotalAmount { get; set; }
        }
        public class DeliveryDetails
        {
            public string DateTime { get; set; }
            public string ReceiptNumber { get; set; }
            public string TicketNumber { get; set; }
            public decimal Subtotal { get; set; }
            public decimal DeliveryCharge { get; set; }
            public decimal Surcharge { get; set; }
            public decimal Tax { get; set; }
            public decimal TotalAmount { get; set; }
        }
    }
}
