using System;
using System.Globalization;

namespace Retail.Util
{
    /// <summary>Business date and price rules shared by the business layer.</summary>
    public class BizUtil
    {
        private static readonly BizUtil instance = new BizUtil();
        public static BizUtil Instance { get { return instance; } }

        /// <summary>Today's bill date, "yyyyMMdd".</summary>
        public string MakeBillDate()
        {
            return MakeBillDate(DateTime.Now);
        }

        /// <summary>The bill date of a date (DateTime or text), "yyyyMMdd"; empty when it is empty.</summary>
        public string MakeBillDate(object date)
        {
            return DateUtil.Instance.GetFormatString(date, DateUtil.DateTimeFormat.yyyyMMdd);
        }

        /// <summary>A bill date "yyyyMMdd" shown as "yyyy-MM-dd".</summary>
        public string ConvertBillDateShort(string billDate)
        {
            if (string.IsNullOrEmpty(billDate) || billDate.Length < 8) return billDate ?? string.Empty;
            return billDate.Substring(0, 4) + "-" + billDate.Substring(4, 2) + "-" + billDate.Substring(6, 2);
        }

        /// <summary>
        /// Profit rate as a fraction (0.2 is 20 %), the caller rounds it. basis "1": on the cost
        /// (price); otherwise on the sale price. 0 when the base is 0.
        /// </summary>
        public decimal ProfitRate(object price, object salePrice, object basis)
        {
            decimal cost = ConvertUtil.Instance.ToDecimal(price);
            decimal sale = ConvertUtil.Instance.ToDecimal(salePrice);
            decimal baseValue = ConvertUtil.Instance.ToString(basis).Trim() == "1" ? cost : sale;
            if (baseValue == 0m) return 0m;
            return (sale - cost) / baseValue;
        }
    }
}
