/*
 * Shapes the daily sales detail report. DailySaleDetailsReport pairs a list of DailySales rows
 * with one TotalSales footer. Each DailySales row is one item line of a bill. It holds bill keys
 * (store, POS, date, type, number), item data, amounts, a split by payment method, and display
 * names for store, POS, employee and member. TotalSales repeats the money columns as a single
 * footer. Nothing here sums the rows into the footer, so agreement between rows and total depends
 * entirely on whoever builds the report.
 */
using System.Collections.Generic;

namespace Retail.BusinessLayer.Models
{
    public class DailySaleDetailsReportModel
    {
        public class DailySaleDetailsReport
        {
            public List<DailySales> DailySales { get; set; }
            /// <summary>
            /// A single object, not a list, so a report has one footer with one Store_CODE. It
            /// stays null until it is set.
            /// </summary>
            public TotalSales Total { get; set; }
        }

        public class DailySales
        {
            /// <summary>
            /// Codes and dates are all strings, so comparing HDATE or SaleDate values as dates
            /// depends on their text format.
            /// </summary>
            public string Store_CODE { get; set; }                      //점포ID
            public string POS_CODE { get; set; }                        //POS ID
            public string HDATE { get; set; }                           //거래일자
            public string BillType { get; set; }                        //거래유형
            public string HNO { get; set; }                             //거래번호
            public string BillNumber { get; set; }                      //영수증번호
            public string SaleDate { get; set; }                        //출고일자
            public string Item_CODE { get; set; }                       //품목코드
            public string Barcode { get; set; }                         //바코드
            public string ItemName { get; set; }                        //품목명
            /// <summary>
            /// Quantity is a decimal, so fractional quantities such as 1.5 fit.
            /// </summary>
            public decimal Quantity { get; set; }                       //수량
            public decimal SalesPrice { get; set; }                     //단가
            public decimal Tax { get; set; }                            //세금
            /// <summary>
            /// TotalAmt, DiscountAmount and NetAmount are stored separately. For example, a row
            /// with TotalAmt 10 and DiscountAmount 2 shows whatever NetAmount was set, because no
            /// subtraction happens here.
            /// </summary>
            public decimal TotalAmt { get; set; }                       //총금액
            public decimal DiscountAmount { get; set; }                 //할인금액
            public decimal NetAmount { get; set; }                      //순이익
            public string TaxName { get; set; }                         //세금항목명
            public string UnitName { get; set; }                        //단위명
            public string ItemTypeName { get; set; }                    //품목유형명
            public decimal VoucherAmount { get; set; }                  //용지금액
            public decimal ShipAmount { get; set; }                     //배송금액
            public decimal DEPOSIT { get; set; }                        //보증금
            public decimal RoundOff { get; set; }                       //반올림금액
            /// <summary>
            /// The payment columns split how a bill was paid, and none is derived from another.
            /// PaymentCardTotal is its own stored value, not a sum computed here.
            /// </summary>
            public decimal PaymentCash { get; set; }                    //현금결제
            public decimal PaymentCheck { get; set; }                   //수표결제
            public decimal PaymentCard { get; set; }                    //카드결제
            public decimal PaymentETC { get; set; }                     //기타결제
            public decimal PaymentDebit { get; set; }                   //외상결제
            public decimal PaymentStoreCredit { get; set; }             //예치금결제
            public decimal PaymentPoint { get; set; }                   //포인트결제
            public decimal PaymentGift { get; set; }                    //상품권결제
            public decimal PaymentEBT { get; set; }                     //EBT결제
            public decimal PaymentBank { get; set; }                    //계좌이체결제
            public decimal PaymentHouseAcct { get; set; }               //사내카드결제
            public decimal PaymentExtra { get; set; }                   //추가
            public decimal PaymentOfflineCredit { get; set; }           //마일리지결제
            public decimal PaymentCardTotal { get; set; }               //카드결제 합계
            /// <summary>
            /// These two fields sit apart from PaymentStoreCredit, and the type keeps all three
            /// independent of each other.
            /// </summary>
            public decimal StoreCreditPayment { get; set; }             //예치금 사용
            public decimal CreditAmount { get; set; }                   //예치금 충전

            /// <summary>
            /// The display names are plain strings. No link to Store_CODE, POS_CODE or any employee
            /// or member code is enforced.
            /// </summary>
            public string StoreName { get; set; }                       //점포정보명
            public string POSName { get; set; }                         //POS 정보명
            public string EmployeeName { get; set; }                    //직원명
            public string MemberName { get; set; }                      //회원명
        }

        /// <summary>
        /// A footer with the money columns of DailySales but no item, quantity, price or tax
        /// fields. It also lacks the bill keys, so it cannot be traced back to individual rows.
        /// </summary>
        public class TotalSales
        {
            public string Store_CODE { get; set; }                      //점포ID
            public decimal TotalAmt { get; set; }                       //총금액
            public decimal VoucherAmount { get; set; }                  //용지금액
            public decimal ShipAmount { get; set; }                     //배송금액            
            public decimal DiscountAmount { get; set; }                 //할인금액
            public decimal DEPOSIT { get; set; }                        //보증금
            public decimal RoundOff { get; set; }                       //반올림금액
            public decimal PaymentCash { get; set; }                    //현금결제
            public decimal PaymentCheck { get; set; }                   //수표결제
            public decimal PaymentCard { get; set; }                    //카드결제
            public decimal PaymentETC { get; set; }                     //기타결제
            public decimal PaymentDebt { get; set; }                    //외상결제
            public decimal PaymentStoreCredit { get; set; }             //예치금결제
            public decimal PaymentPoint { get; set; }                   //포인트결제
            public decimal PaymentGift { get; set; }                    //상품권결제
            public decimal PaymentEBT { get; set; }                     //EBT결제
            public decimal PaymentBank { get; set; }                    //계좌이체결제
            public decimal PaymentHouseAcct { get; set; }               //사내카드결제
            public decimal PaymentExtra { get; set; }                   //추가
            public decimal PaymentOfflineCard { get; set; }             //마일리지결제
            public decimal PaymentCardTotal { get; set; }               //카드결제 합계
            public decimal StoreCreditPayment { get; set; }             //예치금 사용
            public decimal CreditAmount { get; set; }                   //예치금 충전
            /// <summary>
            /// Set independently of TotalAmt and DiscountAmount, just like NetAmount on each row.
            /// </summary>
            public decimal NetAmount { get; set; }                      //순이익            
        }
    }
}
