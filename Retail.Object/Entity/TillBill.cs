using System.Collections.Generic;
using Retail.DataAccess;

namespace Retail.Object
{
    /// <summary>
    /// A value object the data layer hands back where the caller casts it to the entity it
    /// expects.
    /// </summary>
    public interface ISVOB
    {
    }

    /// <summary>PB_POSH: what the till's sale screens keep on a bill besides its keys and totals.</summary>
    public partial class POSH
    {
        /// <summary>A bill type and the code PB_POSH.BillType holds for it.</summary>
        public sealed class BillTypeCode
        {
            public BillTypeCode(string value)
            {
                Value = value;
            }

            public string Value { get; }
        }

        /// <summary>The bill types: "10" a sale, "12" a held (reserved) sale, "20" a purchase; the other modes' bills after them.</summary>
        public static class UnitCodeBillType
        {
            public static readonly BillTypeCode SaleBasic = new BillTypeCode("10");
            public static readonly BillTypeCode Reserve = new BillTypeCode("12");
            public static readonly BillTypeCode LayAway = new BillTypeCode("13");
            public static readonly BillTypeCode Order = new BillTypeCode("14");
            public static readonly BillTypeCode Orderlist = new BillTypeCode("15");
            public static readonly BillTypeCode Rental = new BillTypeCode("16");
            public static readonly BillTypeCode Purchase = new BillTypeCode("20");
        }

        /// <summary>The member named on the bill and how to reach them.</summary>
        public string MemberName { get; set; }
        public string PhoneNumber { get; set; }
        public string Mobile { get; set; }
        public string Mail { get; set; }
        public string MailChk { get; set; }

        public string Status { get; set; }
        public string ReturnCHK { get; set; }
        public string CashCHK { get; set; }
        public string CheckBool { get; set; }
        public string Group_CODE { get; set; }
        public string BatchNumber { get; set; }
        public string SequenceNo { get; set; }
        public string Reg_EmployeeName { get; set; }
        public string SaleDueDate { get; set; }
        public string SignImage { get; set; } = string.Empty;

        public string ItemAmount { get; set; }
        public string ItemCost { get; set; }
        public decimal AvgCost { get; set; }
        public decimal StandardCost { get; set; }
        public string TenderAmount { get; set; }
        public string PaidAmount { get; set; }
        public string ChangeAmount { get; set; }
        public string Deposit { get; set; }
        public string CreditAmount { get; set; }
        public string StoreCreditPayment { get; set; }
        public string VoucherAmount { get; set; }
        public string ShipAmount { get; set; }
        public string ShipTax { get; set; }
        public string CommissionAmount { get; set; }
        public string CreatePoint { get; set; }
        public string CashApprovalAmount { get; set; } = string.Empty;
        public string PreviousStoreCreditValue { get; set; }
        /// <summary>The share of the total a layaway or order must leave as deposit, in percent.</summary>
        public decimal OrderMiniumPercnet { get; set; }

        /// <summary>The bill is sold without tax, for the reason code given.</summary>
        public bool NoTAX { get; set; }
        public string NoTAXReasonCode { get; set; }

        /// <summary>The bill is being made on the screen (not read back from the database).</summary>
        public bool IsStartMake { get; set; }
        /// <summary>No receipt is printed for the bill.</summary>
        public bool IsNoPrint { get; set; }
        /// <summary>The RowState the bill had before it was saved.</summary>
        public E_RowState RowStateCompare { get; set; }
        /// <summary>The save command of the bill, holding the numbers the database gave it.</summary>
        public CommandParameter CommandParameter { get; set; }

        public SHIPINFOMATION SHIPINFOMATION { get; set; } = new SHIPINFOMATION();
        public List<Layaway> LayawayList { get; set; } = new List<Layaway>();
        public List<ReasonCodeTransaction> ReasonCodeTransactionList { get; set; } = new List<ReasonCodeTransaction>();

        /// <summary>Leaves the bill as a new POSH is (no lines, tenders, taxes, vouchers, numbers or customer), its amounts zero.</summary>
        public void DefaultValue()
        {
            POSH empty = new POSH();
            foreach (System.Reflection.PropertyInfo property in typeof(POSH).GetProperties())
            {
                if (property.CanWrite && property.GetIndexParameters().Length == 0)
                {
                    property.SetValue(this, property.GetValue(empty));
                }
            }
            Amount = Tax = Total = DiscountAmount = "0";
            ItemAmount = ItemCost = TenderAmount = PaidAmount = ChangeAmount = Deposit = "0";
            CreditAmount = StoreCreditPayment = VoucherAmount = ShipAmount = ShipTax = "0";
            CommissionAmount = CreatePoint = "0";
            AvgCost = StandardCost = 0m;
        }
    }

    /// <summary>PB_POSD: what the till's sale screens keep on a bill line.</summary>
    public partial class POSD
    {
        public string LINK_ID { get; set; }
        public string ItemName { get; set; }
        public string UnitName { get; set; }
        public string Warehouse_CODE { get; set; }
        public E_ItemKind ItemKind { get; set; }
        public string Status { get; set; }
        public string FirstQuantity { get; set; }
        public string ReturnQuantity { get; set; }
        public string TotalAmount { get; set; }
        public string DiscountBeforeAmount { get; set; }
        public string AvgCost { get; set; }
        public string StandardCost { get; set; }
        public string PromotionCode { get; set; } = string.Empty;
        public string TaxSalesH_CODE { get; set; } = string.Empty;
        /// <summary>"0": the tax is added on top of the price.</summary>
        public string TaxAdd { get; set; }
        public string NoTAX { get; set; }
        public string NoTAXReasonCode { get; set; }
        public bool IsVATCheck { get; set; }
        public string ShippingStatus { get; set; }
        /// <summary>The batch (PB_BatchExpiry.BatchNo) the line sells from; null or 0 for none.</summary>
        public int? BatchNoS { get; set; }

        public Rental Rental { get; set; }
        public VoucherEntry VoucherEntry { get; set; }
        public SerialItemTransaction serialItemTransaction { get; set; }
    }

    /// <summary>PB_POSAC: the line number and state of a payment.</summary>
    public partial class POSAC
    {
        public int SNO { get; set; }
        public string CancelCHK { get; set; }
        public string IsPaid { get; set; }
    }

    /// <summary>PB_POSTAX: the keys and sums of a bill's tax line.</summary>
    public partial class POSTAX
    {
        public string Store_CODE { get; set; }
        public string POS_CODE { get; set; }
        public string HDATE { get; set; }
        public string BillType { get; set; }
        public string HNO { get; set; }
        public string INO { get; set; }
        public string Tax_Code { get; set; }
        /// <summary>The tax of the code on the line.</summary>
        public string Tax { get; set; }
        public string Rate { get; set; }
        public string ItemAmountSum { get; set; }
    }

    /// <summary>PB_POSDiscount: the amounts a discount works on.</summary>
    public partial class POSDiscount
    {
        public string PromotionCode { get; set; }
        public string DefaultPrice { get; set; }
        public string DiscountTargetAmount { get; set; }
        public string DiscountValue { get; set; }
        public string DiscountBeforeAmount { get; set; }
    }

    /// <summary>PB_POSDCommission: the line and amount of a commission.</summary>
    public partial class POSDCommission
    {
        public string SNO { get; set; }
        public string CommissionAmount { get; set; }
    }

    /// <summary>PB_VoucherEntry: the amounts, line and customer of a voucher entry.</summary>
    public partial class VoucherEntry
    {
        public string Customer_CODE { get; set; }
        /// <summary>"0" redeemable, "1" rechargeable.</summary>
        public string ProcessType { get; set; }
        public string IssueAmount { get; set; }
        public string ReturnCHK { get; set; }
        public string ExpiryDate { get; set; }
        public string Note { get; set; }
        /// <summary>The SNO of the bill line that sells the voucher.</summary>
        public string SerialNo { get; set; }
    }

    /// <summary>PB_Layaway: an item laid away on a bill, or the deposit paid on it.</summary>
    public class Layaway : EntityBase
    {
        public int SNO { get; set; }
        public string Item_CODE { get; set; }
        public string Warehouse_CODE { get; set; }
        public string Quantity { get; set; }
        public string Deposit { get; set; }
    }

    /// <summary>PB_Rental: a bill line rented out, and when it goes and comes back.</summary>
    public partial class Rental : EntityBase
    {
        public string HNO { get; set; }
        public int SNO { get; set; }
        public string RentalDate { get; set; }
        public string ReturnDate { get; set; }
        public string Status { get; set; }
    }

    /// <summary>PB_SHIPINFOMATION: the delivery or reservation of a bill.</summary>
    public class SHIPINFOMATION : EntityBase
    {
        public string HNO { get; set; } = string.Empty;
        public string Customer { get; set; }
        public string FinishCHK { get; set; } = "0";
        public string ReservationTime { get; set; }
        public string StartTime { get; set; }
        public string FinishTime { get; set; }

        public List<POSD> POSDList { get; set; } = new List<POSD>();
    }

    /// <summary>PB_ReasonCodeTransaction: a reason code given for a change to a bill line.</summary>
    public class ReasonCodeTransaction : EntityBase
    {
        public string ReasonGroup { get; set; }
        public string LINK_ID { get; set; }
        public string SNO { get; set; }
    }

    /// <summary>PB_CustomerSaleTotal: what a customer has left to spend (points, store credit) and owes on credit.</summary>
    public class CustomerSaleTotal : EntityBase, ISVOB
    {
        public string Customer_CODE { get; set; }
        public string RemainPoint { get; set; }
        public string RemainStoreCredit { get; set; }
        public string CreditAmount { get; set; }
    }
}
