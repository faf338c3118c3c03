using System;
using System.Globalization;

namespace Retail.Util
{
    /// <summary>Date formats used by the suite and lenient date parsing.</summary>
    public class DateUtil
    {
        private static readonly DateUtil instance = new DateUtil();
        public static DateUtil Instance { get { return instance; } }

        /// <summary>The formats, each named for its use or its pattern (see GetPattern).</summary>
        public enum DateTimeFormat
        {
            D,
            DateF,
            Date_Type5,
            DateTimeFormat1,
            YYYYMMddHHMMSS,
            Hour24,
            LongTime,
            yyyyMMdd,
            yyyyMMdd_HHmmss,
            CalendarDateAndTime24H,
            ExactDateTime,
            Log,
            LogFile,
            DataBaseDate,
        }

        public static string GetPattern(DateTimeFormat format)
        {
            switch (format)
            {
                case DateTimeFormat.D: return "yyyy-MM-dd";
                case DateTimeFormat.DateF: return "yyyy-MM-dd";
                case DateTimeFormat.Date_Type5: return "yyyyMMdd";
                case DateTimeFormat.DateTimeFormat1: return "yyyy-MM-dd HH:mm:ss";
                case DateTimeFormat.YYYYMMddHHMMSS: return "yyyyMMdd HHmmss";
                case DateTimeFormat.Hour24: return "yyyy-MM-dd HH:mm:ss";
                case DateTimeFormat.LongTime: return "HH:mm:ss";
                case DateTimeFormat.yyyyMMdd: return "yyyyMMdd";
                case DateTimeFormat.yyyyMMdd_HHmmss: return "yyyyMMdd_HHmmss";
                case DateTimeFormat.CalendarDateAndTime24H: return "yyyy-MM-dd HH:mm";
                case DateTimeFormat.ExactDateTime: return "yyyy-MM-dd HH:mm:ss.fff";
                case DateTimeFormat.Log: return "yyyyMMdd";
                case DateTimeFormat.LogFile: return "yyyy-MM-dd HH:mm:ss.fff";
                case DateTimeFormat.DataBaseDate: return "yyyy-MM-dd HH:mm:ss";
                default: return "yyyy-MM-dd HH:mm:ss";
            }
        }

        /// <summary>Now in the given format.</summary>
        public string GetFormatString(DateTimeFormat format)
        {
            return GetFormatString(DateTime.Now, format);
        }

        /// <summary>A date (DateTime or text such as yyyyMMddHHmmss) as yyyy-MM-dd HH:mm:ss; empty when it is none.</summary>
        public string GetFormatString(object value)
        {
            return GetFormatString(value, DateTimeFormat.DateTimeFormat1);
        }

        /// <summary>A date (DateTime or text that parses) in the given format; empty when it is empty or does not parse.</summary>
        public string GetFormatString(object value, DateTimeFormat format)
        {
            return GetFormatString(value, format, true);
        }

        /// <summary>
        /// As GetFormatString(value, format); with withSeparators false the date and time
        /// separators ('-', ':', '/') are left out ("2024-01-05" gives "20240105").
        /// </summary>
        public string GetFormatString(object value, DateTimeFormat format, bool withSeparators)
        {
            DateTime? dt = TryToDateTime(value);
            if (dt == null) return string.Empty;
            string s = dt.Value.ToString(GetPattern(format), CultureInfo.InvariantCulture);
            if (!withSeparators) s = s.Replace("-", "").Replace(":", "").Replace("/", "");
            return s;
        }

        /// <summary>Today plus the given days, as a date ("yyyy-MM-dd").</summary>
        public string GetNowDateString(int addDays)
        {
            return DateTime.Today.AddDays(addDays).ToString(GetPattern(DateTimeFormat.D), CultureInfo.InvariantCulture);
        }

        /// <summary>The value as a DateTime; DateTime.MinValue when it is empty or does not parse.</summary>
        public DateTime ToDateTime(object value)
        {
            return TryToDateTime(value) ?? DateTime.MinValue;
        }

        private static readonly string[] ExactPatterns =
        {
            "yyyyMMdd", "yyyyMMddHHmmss", "yyyyMMdd HHmmss", "yyyyMMdd_HHmmss", "yyyyMMddHHmm",
            "yyyy-MM-dd HH:mm:ss.fff", "yyyy-MM-dd HH:mm:ss", "yyyy-MM-dd HH:mm", "yyyy-MM-dd",
        };

        private static DateTime? TryToDateTime(object value)
        {
            if (value == null || value == DBNull.Value) return null;
            if (value is DateTime d) return d;
            if (value is DateTimeOffset o) return o.LocalDateTime;
            string s = value.ToString().Trim();
            if (s.Length == 0) return null;
            if (DateTime.TryParseExact(s, ExactPatterns, CultureInfo.InvariantCulture, DateTimeStyles.AllowWhiteSpaces, out DateTime r)) return r;
            if (DateTime.TryParse(s, CultureInfo.CurrentCulture, DateTimeStyles.AllowWhiteSpaces, out r)) return r;
            if (DateTime.TryParse(s, CultureInfo.InvariantCulture, DateTimeStyles.AllowWhiteSpaces, out r)) return r;
            return null;
        }
    }
}
