/*
 * Holds a single summary object rather than lists: sales amounts, payment totals by method and
 * whole-number statistics, each kept as one nested object that is null until set.
 */
namespace Retail.BusinessLayer.Models.CurrentModels
{
    public class SalesSummary
    {
        public class SalesSummarySubmission
        {
            public Sales Sales { get; set; }
            public Payments Payments { get; set; }
            public Statistics Statistics { get; set; }
        }

        public class Sales
        {
            public decimal NetSales { get; set; }
            public decimal ItemDiscount { get; set; }
            public decimal Taxes { get; set; }
            public decimal Surcharge { get; set; }
            public decimal DeliveryCharge { get; set; }
            public decimal Discount { get; set; }
            public decimal TotalAmount { get; set; }
        }

        public class Payments
        {
            public decimal Cash { get; set; }
            public decimal Card { get; set; }
            public decimal Cheque { get; set; }
            public decimal HouseAccount { get; set; }
            public decimal Point { get; set; }
            public decimal Gift { get; set; }
            public decimal Other { get; set; }
        }

        public class Statistics
        {
            public int NumberOfSales { get; set; }
            public int NumberOfGuests { get; set; }
            /// <summary>
            /// Because this field is an int, the average holds whole numbers only; 7 guests over 2
            /// sales gives 3.5, which must be converted explicitly before assignment, and that
            /// conversion drops or rounds the fraction.
            /// </summary>
            public int AvgNumberOfGuests { get; set; }
            public int NumberOfTablesServed { get; set; }
            public int NumberOfRotations { get; set; }
        }
    }
}
