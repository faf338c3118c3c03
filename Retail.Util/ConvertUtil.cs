using System;
using System.Data;
using System.Globalization;

namespace Retail.Util
{
    /// <summary>
    /// Value conversions used throughout the suite. Every conversion is lenient: null, DBNull and
    /// text that does not parse give the type's empty value instead of an exception, since values
    /// come from DataRows, entity string properties and user input.
    /// </summary>
    public class ConvertUtil
    {
        private static readonly ConvertUtil instance = new ConvertUtil();
        public static ConvertUtil Instance { get { return instance; } }

        private static readonly CultureInfo Invariant = CultureInfo.InvariantCulture;

        private static bool IsEmpty(object value)
        {
            return value == null || value == DBNull.Value || (value is string s && s.Trim().Length == 0);
        }

        public string ToString(object value)
        {
            if (value == null || value == DBNull.Value) return string.Empty;
            if (value is IFormattable f && !(value is Enum)) return f.ToString(null, Invariant);
            return value.ToString();
        }

        /// <summary>Formats a number with the given format ("0", "#,##0.00", ...); other values as ToString(value).</summary>
        public string ToString(object value, string format)
        {
            if (IsEmpty(value)) return string.Empty;
            if (value is DateTime dt) return dt.ToString(format, Invariant);
            if (value is string s)
            {
                if (decimal.TryParse(s, NumberStyles.Any, Invariant, out decimal d)) return d.ToString(format, Invariant);
                return s;
            }
            if (value is IFormattable f) return f.ToString(format, Invariant);
            return value.ToString();
        }

        public decimal ToDecimal(object value)
        {
            if (IsEmpty(value)) return 0m;
            if (value is bool b) return b ? 1m : 0m;
            if (value is string s)
                return decimal.TryParse(s.Trim(), NumberStyles.Any, Invariant, out decimal d) ? d : 0m;
            try { return Convert.ToDecimal(value, Invariant); } catch { return 0m; }
        }

        public double ToDouble(object value)
        {
            if (IsEmpty(value)) return 0d;
            if (value is bool b) return b ? 1d : 0d;
            if (value is string s)
                return double.TryParse(s.Trim(), NumberStyles.Any, Invariant, out double d) ? d : 0d;
            try { return Convert.ToDouble(value, Invariant); } catch { return 0d; }
        }

        /// <summary>The value as a double, or defaultValue when it is empty or does not parse.</summary>
        public double ToDouble(object value, double defaultValue)
        {
            if (IsEmpty(value)) return defaultValue;
            if (value is string s)
                return double.TryParse(s.Trim(), NumberStyles.Any, Invariant, out double d) ? d : defaultValue;
            try { return Convert.ToDouble(value, Invariant); } catch { return defaultValue; }
        }

        /// <summary>Whole part of the value ("12.9" gives 12); 0 when empty or not a number.</summary>
        public int ToInt32(object value)
        {
            if (IsEmpty(value)) return 0;
            if (value is bool b) return b ? 1 : 0;
            if (value is Enum) return Convert.ToInt32(value, Invariant);
            decimal d = ToDecimal(value);
            if (d > int.MaxValue || d < int.MinValue) return 0;
            return (int)decimal.Truncate(d);
        }

        public long ToInt64(object value)
        {
            if (IsEmpty(value)) return 0L;
            if (value is bool b) return b ? 1L : 0L;
            decimal d = ToDecimal(value);
            if (d > long.MaxValue || d < long.MinValue) return 0L;
            return (long)decimal.Truncate(d);
        }

        public byte ToByte(object value)
        {
            int i = ToInt32(value);
            return i < byte.MinValue || i > byte.MaxValue ? (byte)0 : (byte)i;
        }

        /// <summary>True for true, a nonzero number, "1", "Y", "YES", "TRUE" (any case); false otherwise.</summary>
        public bool ToBoolean(object value)
        {
            if (IsEmpty(value)) return false;
            if (value is bool b) return b;
            string s = value.ToString().Trim();
            if (bool.TryParse(s, out bool r)) return r;
            if (s.Equals("Y", StringComparison.OrdinalIgnoreCase) || s.Equals("YES", StringComparison.OrdinalIgnoreCase)) return true;
            if (decimal.TryParse(s, NumberStyles.Any, Invariant, out decimal d)) return d != 0m;
            return false;
        }

        /// <summary>A flag as the database keeps it: "1" or "0".</summary>
        public string ToBoolString(object value)
        {
            return ToBoolean(value) ? "1" : "0";
        }

        public DateTime ToDateTime(object value)
        {
            return DateUtil.Instance.ToDateTime(value);
        }

        public bool IsNumeric(object value)
        {
            if (IsEmpty(value)) return false;
            return decimal.TryParse(value.ToString().Trim(), NumberStyles.Any, Invariant, out _);
        }

        /// <summary>The named field of the row as text; empty when the row lacks the column or holds NULL.</summary>
        public string DataRowFieldValue(DataRow row, string columnName)
        {
            if (row == null || row.Table == null || !row.Table.Columns.Contains(columnName)) return string.Empty;
            return ToString(row[columnName]);
        }

        /// <summary>Rounds half away from zero to the amount precision (2 places) and formats it ("#,##0.00").</summary>
        public string RoundAmount(object value)
        {
            return RoundAmount(value, 2, 0);
        }

        public string RoundAmount(object value, int pointCount)
        {
            return RoundAmount(value, pointCount, 0);
        }

        /// <summary>
        /// Rounds the amount to pointCount decimal places and formats it with thousands separators
        /// ("1,234.50"). roundType (the store's rounding setting, an int or enum):
        /// 0 rounds half away from zero, 1 rounds up (away from zero), 2 rounds down (toward zero).
        /// </summary>
        public string RoundAmount(object value, int pointCount, object roundType)
        {
            if (pointCount < 0) pointCount = 0;
            if (pointCount > 10) pointCount = 10;
            decimal amount = ToDecimal(value);
            decimal factor = 1m;
            for (int i = 0; i < pointCount; i++) factor *= 10m;
            decimal rounded;
            switch (roundType == null ? 0 : ToInt32(roundType))
            {
                case 1:
                    rounded = amount >= 0 ? Math.Ceiling(amount * factor) / factor : Math.Floor(amount * factor) / factor;
                    break;
                case 2:
                    rounded = decimal.Truncate(amount * factor) / factor;
                    break;
                default:
                    rounded = Math.Round(amount, pointCount, MidpointRounding.AwayFromZero);
                    break;
            }
            return rounded.ToString("N" + pointCount, Invariant);
        }
    }
}
