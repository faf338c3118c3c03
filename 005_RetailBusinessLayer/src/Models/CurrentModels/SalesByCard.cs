/*
 * Holds card sales report data: per-card-type totals, and per-payment rows that carry both the
 * order amount and the amount paid by card.
 */
using System.Collections.Generic;

namespace Retail.BusinessLayer.Models.CurrentModels
{
    public class SalesByCard
    {
        public class SalesByCardReportSubmission
        {
            public List<CardTotal> CardTotalList { get; set; }
            public List<CardSalesDetails> CardSalesDetailsList { get; set; }
        }

        public class CardTotal
        {
            public string CardType { get; set; }
            public decimal TotalAmount { get; set; }
        }
        public class CardSalesDetails
        {
            public string CardType { get; set; }
            public string CheckNumber { get; set; }
            /// <summary>
            /// The timestamp and every identifier in this row are strings, so the model checks no
            /// format or length.
            /// </summary>
            public string Datetime { get; set; }
            public string TicketNumber { get; set; }
            public string EmployeeName { get; set; }
            public decimal OrderAmount { get; set; }
            public decimal PaidAmountViaCard { get; set; }
            public string refNumber { get; set; }
            public string TroutNo { get; set; }
            public string CardNo { get; set; }
        }
    }
}
