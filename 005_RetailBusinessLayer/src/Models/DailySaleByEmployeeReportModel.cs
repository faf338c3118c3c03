/*
 * Wraps one per-employee daily sales row. The outer model holds a single DailySaleByEmployee,
 * which identifies the employee and their group and carries a trade count, sales totals,
 * adjustments and amounts split by payment type. Nothing is computed in these types: every figure
 * is whatever the builder of the row set, and any payment type left unset stays zero.
 */
namespace Retail.BusinessLayer.Models
{
    public class DailySaleByEmployeeReportModel
    {
        /// <summary>
        /// Holds one row, not a list, and stays null until it is assigned.
        /// </summary>
        public DailySaleByEmployee dailySaleByEmployee { get; set; }

        public class DailySaleByEmployee
        {
            public string EmployeeCode { get; set; }
            public string EmployeeName { get; set; }
            public string Phone { get; set; }
            public string UserGroupName { get; set; }
            public string Address { get; set; }
            public int TradeCount { get; set; }
            public decimal NetSales { get; set; }
            public decimal TotalSales { get; set; }
            public decimal Total { get; set; }
            public decimal RoundOff { get; set; }
            public decimal TenderAmount { get; set; }
            public decimal DiscountAmount { get; set; }
            public decimal Amount { get; set; }
            public decimal Tax { get; set; }
            public decimal VoucherAmount { get; set; }
            public decimal ShipAmount { get; set; }
            public decimal CreditAmount { get; set; }
            public decimal StoreCreditPayment { get; set; }
            public decimal PaymentCash { get; set; }
            public decimal PaymentCheck { get; set; }
            public decimal PaymentCard { get; set; }
            public decimal PaymentDebit { get; set; }
            public decimal PaymentStoreCredit { get; set; }
            public decimal PaymentPoint { get; set; }
            public decimal PaymentGift { get; set; }
            public decimal PaymentEBT { get; set; }
            public decimal PaymentBank { get; set; }
            public decimal PaymenthouseAcct { get; set; }
            public decimal PaymentExtra { get; set; }
            public decimal PaymentOfflineCredit { get; set; }
            public decimal PaymentETC { get; set; }
            /// <summary>
            /// PaymentCardTotal is a separate stored field. It is not summed here from PaymentCard
            /// or PaymentDebit.
            /// </summary>
            public decimal PaymentCardTotal { get; set; }
        }
    }
}
