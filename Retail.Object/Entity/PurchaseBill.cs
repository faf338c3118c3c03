using System;
using System.Collections.Generic;
using System.Globalization;

namespace Retail.Object
{
    public partial class PurchaseBill
    {
        /// <summary>A state of a goods receipt and the code PB_PurchaseBill.Status holds for it.</summary>
        public sealed class StatusCode
        {
            public StatusCode(string value)
            {
                Value = value;
            }

            public string Value { get; }
        }

        /// <summary>The states of a goods receipt: "O" open (it can still be changed).</summary>
        public static class UnitCodeStatus
        {
            public static readonly StatusCode OPEN = new StatusCode("O");
        }

        public string Warehouse_CODE { get; set; }
        public string WarehouseName { get; set; }
        /// <summary>The purchase order received: "P" + store code + order date + order number.</summary>
        public string PONumber { get; set; }
        /// <summary>"1": the vendor's contract prices apply to the items received.</summary>
        public string InContractSection { get; set; }
        public DateTime FORMAT_HDATE { get; set; }
        public string Reg_Employee { get; set; }
        public string Reg_Date { get; set; }

        public List<PurchaseBillDetail> PurchaseBillDetailList { get; set; } = new List<PurchaseBillDetail>();

        /// <summary>Readies the receipt for its printed report: FORMAT_HDATE is the date of HDATE (yyyyMMdd) when it holds one.</summary>
        public void ConvertPrintFormat()
        {
            DateTime date;
            if (DateTime.TryParseExact(HDATE, "yyyyMMdd", CultureInfo.InvariantCulture, DateTimeStyles.None, out date))
            {
                FORMAT_HDATE = date;
            }
        }
    }

    /// <summary>PB_PurchaseBillDetail: a line of a goods receipt, an item received with its prices and tax.</summary>
    public class PurchaseBillDetail : EntityBase
    {
        public string Store_CODE { get; set; }
        public string Warehouse_CODE { get; set; }
        public string HDATE { get; set; }
        public string HNO { get; set; } = string.Empty;
        /// <summary>The line number; empty until the line is saved.</summary>
        public string INO { get; set; } = string.Empty;
        public DateTime FORMAT_HDATE { get; set; }
        /// <summary>Store code + HDATE + HNO + INO of a saved line.</summary>
        public string BillNumber { get; set; }
        /// <summary>The purchase order line received: PONumber + the order's INO.</summary>
        public string POINO { get; set; }
        public string Status { get; set; }
        public string Item_CODE { get; set; }
        public string ItemName { get; set; }
        public string ItemType { get; set; }
        public string Barcode { get; set; }
        public string Standard { get; set; }
        public string UnitCodeName { get; set; }
        public string SerialMultiSection { get; set; }
        public string TaxSalesH_CODE { get; set; }
        public string Rate { get; set; }
        public string OrderQuantity { get; set; }
        public string OrderInQty { get; set; }
        public string InQty { get; set; }
        public string MemberQty { get; set; }
        public string Price { get; set; }
        public string CurrencyAmt { get; set; }
        public string NettAmount { get; set; }
        public string OutPrice { get; set; }
        public string OutPriceRate { get; set; }
        public string Amount { get; set; }
        public string Tax { get; set; }
        public string TotalAmount { get; set; }
        public string TotalOutPrice { get; set; }
        public string ProfitAmount { get; set; }
        public string ProfitRate { get; set; }
        public string TotalProfitAmount { get; set; }
        public string ExpiryAddReceiving { get; set; }
        public string Note { get; set; }

        public List<BatchExpiry> Batches { get; set; } = new List<BatchExpiry>();
        public List<SerialItemTransaction> SerialItemTransactionList { get; set; } = new List<SerialItemTransaction>();
    }
}
