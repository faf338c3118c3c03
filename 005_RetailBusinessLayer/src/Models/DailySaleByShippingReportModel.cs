/*
 * A flat row for a shipping sales report that mixes three kinds of data. The first is the bill
 * header: store, POS, date, bill type and number, customer and address. The second is the delivery
 * timeline and staff, and the third is the item fields. Because header and item fields share one
 * class, each instance carries one item together with a full copy of its bill header. Only
 * ShipAmount, total and Quantity are numeric; every date, time and code is text.
 */
namespace Retail.BusinessLayer.Models
{
    public class DailySaleByShippingReportModel
    {
        public string POS_CODE { get; set; }
        public string Store_CODE { get; set; }
        public string HDATE { get; set; }
        public string BillType { get; set; }
        public string HNO { get; set; }
        public string Customer_CODE { get; set; }
        public string FinishCHK { get; set; }
        public string Customer { get; set; }
        public string Phone { get; set; }
        public string Mobile { get; set; }
        public string ZIP { get; set; }
        public string Address1 { get; set; }
        public string Address2 { get; set; }
        public string CITY { get; set; }
        public string COUNTRY { get; set; }
        public string ReservationTime { get; set; }
        public string StartTime { get; set; }
        public string Delivery_EMP { get; set; }
        public string FinishTime { get; set; }
        public string Note { get; set; }
        public string Reg_Employee { get; set; }
        public string Reg_Date { get; set; }
        public string FORMAT_HDATE { get; set; }
        public string POSUnitName { get; set; }
        public string StoreName { get; set; }
        public string DeliveryEMPName { get; set; }
        public string EmployeeName { get; set; }
        public string Address { get; set; }

        /// <summary>
        /// Billnumber sits beside the amounts, separate from the HNO header field, and this type
        /// does not relate the two.
        /// </summary>
        public string Billnumber { get; set; }
        public decimal ShipAmount { get; set; }
        public decimal total { get; set; }

        public string Item_Code { get; set; }
        public string ItemName { get; set; }
        public decimal Quantity { get; set; }
        public string SaleDate { get; set; }
    }
}
