/*
 * Lists discounts as basic rows (check number and price) and detail rows naming date, terminal,
 * employee, discount type and amount. CheckNumber is the only field the two row types share.
 */
using System.Collections.Generic;
namespace Retail.BusinessLayer.Models
{
    public class DiscountReport
    {
        public class DiscountReportSubmission
        {
            public List<DiscountBasic> DiscountBasicList { get; set; }
            public List<DiscountSaleDetails> DiscountSaleDetailsList { get; set; }
        }

        public class DiscountBasic
        {
            //주문번호
            public string CheckNumber { get; set; }
            //금액
            public decimal Price { get; set; }
        }

        /// <summary>
        /// Nothing here makes CheckNumber unique, so one check can have several detail rows.
        /// </summary>
        public class DiscountSaleDetails
        {
            //날짜 
            public string Date { get; set; }
            //체크번호 
            public string CheckNumber { get; set; }
            //주문단말기 
            public string POSName { get; set; }
            //주문직원 
            public string EmployeeName { get; set; }
            //할인유형
            public string DiscountType { get; set; }
            //금액
            public decimal Amount { get; set; }
        }
    }
}
