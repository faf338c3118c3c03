/*
 * Tests the shared EncryptUtil, ConvertUtil and BizUtil helpers: an encryption round trip,
 * rounding by round type, lenient conversions, and bill dates that order correctly as numbers.
 */
using System.Data;
using Retail.Util;
using Xunit;

namespace Retail.Tests.Util
{
    public class UtilRulesTests
    {
        [Fact]
        public void EncryptString_DecryptString_RoundTrip()
        {
            // A non-ASCII letter and a space check that the round trip keeps the whole string
            // unchanged.
            string secret = EncryptUtil.Instance.EncryptString("p@ss wörd");
            Assert.NotEqual("p@ss wörd", secret);
            Assert.Equal("p@ss wörd", EncryptUtil.Instance.DecryptString(secret));
        }

        /// <summary>
        /// Round type 0 rounds half away from zero for both signs, 1 rounds up and 2 rounds down.
        /// Each result has two decimals and thousands separators.
        /// </summary>
        [Theory]
        [InlineData("2.345", 0, "2.35")]   // half away from zero
        [InlineData("-2.345", 0, "-2.35")]
        [InlineData("2.341", 1, "2.35")]   // up
        [InlineData("2.349", 2, "2.34")]   // down
        [InlineData("1234.5", 0, "1,234.50")]
        public void RoundAmount_ByRoundType(string value, int roundType, string expected)
        {
            Assert.Equal(expected, ConvertUtil.Instance.RoundAmount(value, 2, roundType));
        }

        [Fact]
        public void Conversions_CallersCompare()
        {
            var cu = ConvertUtil.Instance;
            Assert.Equal(-1500.5m, cu.ToDecimal("-1,500.50"));   // a RoundAmount result read back
            Assert.Equal(0m, cu.ToDecimal("abc"));
            // ToInt32 truncates rather than rounds, so 12.9 reads as 12.
            Assert.Equal(12, cu.ToInt32("12.9"));
            Assert.True(cu.ToBoolean("1"));
            Assert.False(cu.ToBoolean(cu.ToBoolString(false)));

            var table = new DataTable();
            table.Columns.Add("Store_CODE");
            DataRow row = table.Rows.Add("S01");
            Assert.Equal("S01", cu.DataRowFieldValue(row, "Store_CODE"));
            // A column the row lacks gives an empty string rather than an exception.
            Assert.Equal("", cu.DataRowFieldValue(row, "Missing"));

            // Bill dates are compared as numbers (BLPOSMainHAbstract, BLPOSCustomerAbstract).
            Assert.True(cu.ToDecimal(BizUtil.Instance.MakeBillDate("2024-12-31")) < cu.ToDecimal(BizUtil.Instance.MakeBillDate(new System.DateTime(2025, 1, 1))));
        }
    }
}
