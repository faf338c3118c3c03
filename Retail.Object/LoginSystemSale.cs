using System;
using System.IO;
using System.Text;
using Retail.Util;

namespace Retail.Object
{
    /// <summary>The store's number settings for sales (decimal places, rounding, currency) and the sales log.</summary>
    public partial class LoginSystem
    {
        /// <summary>How amounts are rounded: the codes ConvertUtil.RoundAmount takes.</summary>
        public enum E_RoundType
        {
            Round = 0,
            RoundUp = 1,
            RoundDown = 2,
        }

        public int QuantityPointCount { get; set; } = 2;
        public int CommissionPointCount { get; set; } = 2;
        public int MemberPointCount { get; set; } = 0;

        /// <summary>The rate of the default currency (DefaultCurrencyBAS).</summary>
        public decimal DefaultCurrencyRate { get; set; } = 1m;

        /// <summary>The character between the values of a setting held in one text field.</summary>
        public char SpliterChar { get; set; } = ',';

        /// <summary>Mails of bills carry the receipt as an image.</summary>
        public bool SendMailImage { get; set; }

        /// <summary>Appends a bill as it was saved to today's sales log (SalesLog\yyyyMMdd.log beside the program).</summary>
        public void WriteSalesLog(POSH posh, string text)
        {
            try
            {
                string folder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SalesLog");
                Directory.CreateDirectory(folder);
                string file = Path.Combine(folder, BizUtil.Instance.MakeBillDate() + ".log");
                string head = posh == null ? string.Empty : string.Join("-", posh.Store_CODE, posh.POS_CODE, posh.HDATE, posh.BillType, posh.HNO);
                File.AppendAllText(file, "[" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "] " + head + Environment.NewLine + text + Environment.NewLine, Encoding.UTF8);
            }
            catch (Exception ex)
            {
                WriteErrorLog(ex);
            }
        }
    }
}
