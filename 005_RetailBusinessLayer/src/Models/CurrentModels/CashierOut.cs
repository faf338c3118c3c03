/*
 * Models a cashier-out report. CashierOutSubmission pairs session rows (in and out times, tray,
 * initiator, POS) with detail rows. Each detail row bundles six nested summaries: cash movement,
 * sales, tendered amounts, other activity, gift cards and house accounts. Every amount is a
 * decimal that defaults to zero, while the nested objects and the lists stay null until they are
 * set, so a reader must check for null before going one level deeper. No field is computed from
 * another anywhere in these types.
 */
using System.Collections.Generic;

namespace Retail.BusinessLayer.Models.CurrentModels
{
    public class CashierOut
    {
        public class CashierOutSubmission
        {
            /// <summary>
            /// A serializer that works from member names will write this one as cashierOutInfoList,
            /// with a lower-case start, unlike its sibling list.
            /// </summary>
            public List<CashierOutInfo> cashierOutInfoList { get; set; }
            public List<CashierOutDetails> CashierOutDetailsList { get; set; }
        }
        public class CashierOutInfo
        {
            public string CashierInDateTime { get; set; }
            public string CashierOutDateTime { get; set; }
            public string Tray { get; set; }
            public string OperationInitiator { get; set; }
            public string POSID { get; set; }
        }
        public class CashierOutDetails
        {
            /// <summary>
            /// Inside CashierOut the name CashInOut resolves to the nested CashierOut.CashInOut
            /// below, not to the top-level CashInOut report class in the same namespace. The two
            /// are unrelated types.
            /// </summary>
            public CashInOut cashInOut { get; set; }
            public Sales Sales { get; set; }
            public TenderedSales TenderedSales { get; set; }
            public OtherActivity OtherActivity { get; set; }
            public GiftCardSummary GiftCardSummary { get; set; }
            public HouseAccountSummary HouseAccountSummary { get; set; }
        }
        //CashInOut
        public class CashInOut
        {
            //1) Beginning Balance
            public decimal BeginningBalance { get; set; }
            //2) Total Cash
            public decimal TotalCash { get; set; }
            //3) Cash Payment In 
            public decimal CashPaymentIn { get; set; }
            //4) Cash Payment Out
            public decimal CashPaymentOut { get; set; }
            //5) Total Cash in Register
            public decimal TotalCashInRegister { get; set; }
            //6) Cash Out
            public decimal CashierOut { get; set; }
            //7) Cash Over/Short
            public decimal CashOverShort { get; set; }
        }
        /// <summary>
        /// Sales breakdown. Total is not derived here from SubTotal, the discounts, Tax, Surcharge
        /// or DeliveryCharge, so any relation between them depends on whoever fills the object.
        /// </summary>
        public class Sales
        {
            //1) Total
            public decimal Total { get; set; }
            //2) SubTotal
            public decimal SubTotal { get; set; }
            //3) Item Discount
            public decimal ItemDiscount { get; set; }
            //4) Tax
            public decimal Tax { get; set; }
            //5) Discount
            public decimal Discount { get; set; }
            //6) Surcharge
            public decimal Surcharge { get; set; }
            //7) DeliveryCharge
            public decimal DeliveryCharge { get; set; }
        }
        /// <summary>
        /// Amounts split by payment method. TenderedTotal is stored on its own and is not summed
        /// here from Cash through Point.
        /// </summary>
        public class TenderedSales
        {
            //1) Tendered Total
            public decimal TenderedTotal { get; set; }
            //2) Cash
            public decimal Cash { get; set; }
            //3) Card
            public decimal Card { get; set; }
            //4) Cheque
            public decimal Cheque { get; set; }
            //5) Gift
            public decimal Gift { get; set; }
            //6) House Account
            public decimal HouseAccount { get; set; }
            //7) Point
            public decimal Point { get; set; }
        }
        /// <summary>
        /// Totals for paid, refund, void and house-account activity. A zero can mean either that
        /// nothing was recorded or that the value was never set.
        /// </summary>
        public class OtherActivity
        {
            //1) Paid
            public decimal PaidTotal { get; set; }
            //2) Refund
            public decimal RefundTotal { get; set; }
            //3) Void
            public decimal VoidTotal { get; set; }
            //4) HouseAccount
            public decimal HouseAccountTotal { get; set; }
        }
        /// <summary>
        /// Gift card figures. Because they default to zero, a value that was never set looks the
        /// same as no activity.
        /// </summary>
        public class GiftCardSummary
        {
            //1) Gift card Activiation
            public decimal GiftCardActiviation { get; set; }
            //2) Gift card Recharge
            public decimal GiftCardRecharge { get; set; }
            //3) Gift card Sales
            public decimal GiftCardSales { get; set; }
        }
        /// <summary>
        /// Wraps a single amount, so house-account data sits one object deeper than the plain
        /// decimals in CashierOutDetails.
        /// </summary>
        public class HouseAccountSummary
        {
            public decimal HouseAccountAmount { get; set; }
        }
    }
}
