namespace Retail.Util.Extensions
{
    public static class StringExtensions
    {
        /// <summary>The last length characters; the whole string when shorter; null stays null.</summary>
        public static string Right(this string value, int length)
        {
            if (value == null) return null;
            if (length <= 0) return string.Empty;
            return value.Length <= length ? value : value.Substring(value.Length - length);
        }
    }
}
