/*
 * Holds daily sales report data: the submission carries a per-date total list, per-date rows split
 * by order type, and per-date rows split by payment method; all three lists are null until
 * assigned.
 */
using System.Collections.Generic;

namespace Retail.BusinessLayer.Models.CurrentModels
{
    public class SaleByDay
    {
        public class SaleByDayReportsubmission
        {
            public List<SaleByDayBasic> SaleByDayBasicList { get; set; }
            public List<SaleOrderDetails> SaleOrderDetailsList { get; set; }
            public List<SaleByDayDetails> SaleByDayDetailsList { get; set; }
        }

        public class SaleByDayBasic
        {
            public string Date { get; set; }
            public decimal TotalAmount { get; set; }
        }

        /// <summary>
        /// Guests is int while every money field is decimal; the row stores SubTotal and
        /// TotalAmount side by side, and no code here derives one from the charges and tax.
        /// </summary>
        public class SaleOrderDetails
        {
            public string Date { get; set; }
            public string OrderType { get; set; }
            public int Guests { get; set; }
            public decimal Amount { get; set; }
            public decimal Surcharge { get; set; }
            public decimal DeliveryCharge { get; set; }
            public decimal Tax { get; set; }
            public decimal SubTotal { get; set; }
            public decimal TotalAmount { get; set; }
        }

        public class SaleByDayDetails
        {
            public string Date { get; set; }
            public int Guests { get; set; }
            public decimal SubTotal { get; set; }
            public decimal DiscountAmount { get; set; }
            public decimal Tax { get; set; }
            public decimal Surcharge { get; set; }
            public decimal TotalAmount { get; set; }
            /// <summary>
            /// These payment columns are independent decimals; nothing makes Cash through Other add
            /// up to TotalAmount.
            /// </summary>
            public decimal Cash { get; set; }
            public decimal Card { get; set; }
            public decimal Cheque { get; set; }
            public decimal Gift { get; set; }
            public decimal HouseAccount { get; set; }
            public decimal Point { get; set; }
            public decimal Other { get; set; }
        }
    }
}
