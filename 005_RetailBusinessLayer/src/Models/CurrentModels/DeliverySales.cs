/*
 * Splits a delivery sales report into basic rows (check number and delivery charge) and detail
 * rows with the full amount breakdown. CheckNumber is the only field the two row types share.
 */
using System.Collections.Generic;

namespace Retail.BusinessLayer.Models.CurrentModels
{
    public class DeliverySales
    {
        public class DeliverySalesReportSubmission
        {
            public List<DeliverySalesBasic> DeliverySalesBasicList { get; set; }
            public List<DeliverySaleDetails> DeliverySaleDetailsList { get; set; }
        }
        public class DeliverySalesBasic
        {
            public string CheckNumber { get; set; }
            public decimal DeliveryCharge { get; set; }
        }
        public class DeliverySaleDetails
        {
            public string EmployeeName { get; set; }
            public string CheckNumber { get; set; }
            public string TicketNumber { get; set; }
            /// <summary>
            /// Amounts are stored as given. TotalAmount is not computed here from SubTotal,
            /// DeliveryCharge, Surcharge and Tax.
            /// </summary>
            public decimal SubTotal { get; set; }
            public decimal DeliveryCharge { get; set; }
            public decimal Surcharge { get; set; }
            public decimal Tax { get; set; }
            public decimal TotalAmount { get; set; }
            public string DateTime { get; set; }
            public string CreationTime { get; set; }
        }
    }
}
