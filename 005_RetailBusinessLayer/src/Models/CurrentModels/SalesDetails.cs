/*
 * Holds sales detail report data: the submission carries check-level totals, item lines, and full
 * sale rows with a payment-method breakdown, timestamps and guest counts.
 */
using System.Collections.Generic;

namespace Retail.BusinessLayer.Models.CurrentModels
{
    public class SalesDetails
    {
        public class SalesDetailsSubmission
        {
            public List<Sales> SalesList { get; set; }
            public List<SaleItems> SaleItemsList { get; set; }
            public List<SalesInfo> SalesInfoList { get; set; }
        }


        /// <summary>
        /// This Sales is nested in SalesDetails and is a separate type from SalesSummary.Sales,
        /// which has different fields; outside these classes, refer to each through its outer
        /// class.
        /// </summary>
        public class Sales
        {
            public string CheckNumber { get; set; }
            public decimal TotalAmount { get; set; }
        }

        /// <summary>
        /// An item line has no check number or ticket number field, so nothing in this type ties it
        /// back to a particular sale row.
        /// </summary>
        public class SaleItems
        {
            public string ItemName { get; set; }
            public decimal Quantity { get; set; }
            public decimal UnitPrice { get; set; }
            public decimal ItemDiscount { get; set; }
            public decimal SubTotal { get; set; }
            public decimal Tax { get; set; }
        }

        public class SalesInfo
        {
            public string DateTime { get; set; }
            public string TicketNumber { get; set; }
            public string OrderType { get; set; }
            public decimal SubTotal { get; set; }
            public decimal DiscountAmount { get; set; }
            public int Guests { get; set; }
            public decimal Tax { get; set; }
            public decimal Surcharge { get; set; }
            public decimal TotalAmount { get; set; }
            public decimal Cash { get; set; }
            public decimal Card { get; set; }
            public decimal Cheque { get; set; }
            public decimal Gift { get; set; }
            public decimal HouseAccount { get; set; }
            public decimal Point { get; set; }
            public decimal Other { get; set; }
            /// <summary>
            /// CreationDate and DateTime are both strings, and neither has a format enforced here.
            /// </summary>
            public string CreationDate { get; set; }
            public string SpilltedFrom { get; set; }

        }
    }
}
