/*
 * Holds a cancelled-order report as two flat lists. Order rows carry a check number and a total,
 * and OrderDetails rows carry item lines with the same CheckNumber string. That matching string is
 * the only link between the two lists, so grouping details under their order is left to whoever
 * reads the lists.
 */
using System.Collections.Generic;

namespace Retail.BusinessLayer.Models.CurrentModels
{
    public class CancelledOrder
    {
        public class CancelledOrderSubmission
        {
            /// <summary>
            /// Both lists start as null, not empty, until the producer assigns them.
            /// </summary>
            public List<Order> OrderList { get; set; }
            public List<OrderDetails> OrderDetailsList { get; set; }
        }
        public class Order
        {
            public string CheckNumber { get; set; }
            public decimal TotalAmount { get; set; }
        }
        public class OrderDetails
        {
            public string CheckNumber { get; set; }
            public string ItemNumber { get; set; }
            /// <summary>
            /// The time is plain text, so this type enforces no date format.
            /// </summary>
            public string CancelledDateTime { get; set; }
            public string TicketNumber { get; set; }
            public string Status { get; set; }
            public string POSName { get; set; }
            public string TableName { get; set; }
            public decimal Quantity { get; set; }
            public decimal Price { get; set; }
            public decimal TotalAmount { get; set; }
            public string EmployeeName { get; set; }
            public string Note { get; set; }
        }
    }
}
