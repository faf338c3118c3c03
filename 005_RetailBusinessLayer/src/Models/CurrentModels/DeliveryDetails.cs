/*
 * Pairs a list of delivery totals, whose row type is DeliverySalesReport.DeliveryTotal, with one
 * row per delivered order. Every timestamp in OrderDeliveryDetails (created, departure, arrival,
 * settlement) is a string. Ordering or subtracting them therefore needs parsing by the caller, and
 * a null means the value was never set.
 */
using System.Collections.Generic;

namespace Retail.BusinessLayer.Models.CurrentModels
{
    public class DeliveryDetails
    {
        public class DeliveryDetailsSubmission
        {
            public List<DeliverySalesReport.DeliveryTotal> DeliveryTotalsList { get; set; }
            public List<OrderDeliveryDetails> DeliveryDetailsList { get; set; }
        }
        public class OrderDeliveryDetails
        {
            public string DateTime { get; set; }
            public string ReceiptNumber { get; set; }
            public string TicketNumber { get; set; }
            public string DeliveryPerson { get; set; }
            public string CustomerName { get; set; }
            public string Address { get; set; }
            public string DepartureDate { get; set; }
            public string ArrivalDate { get; set; }
            public string OrderCreatedDate { get; set; }
            public string SattlementDate { get; set; }
        }
    }
}
