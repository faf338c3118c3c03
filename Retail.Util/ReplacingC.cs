using System.Collections;

namespace Retail.Util
{
    /// <summary>Strips unwanted characters from names and phone numbers sent to other systems.</summary>
    public static class ReplacingC
    {
        /// <summary>
        /// The text without the given characters (a string of characters, or a list of characters
        /// or strings, each removed wherever it stands); null stays null.
        /// </summary>
        public static string ReplaceCharacters(string text, object chars)
        {
            if (string.IsNullOrEmpty(text) || chars == null) return text;
            if (chars is string s)
            {
                var sb = new System.Text.StringBuilder(text.Length);
                foreach (char c in text)
                {
                    if (s.IndexOf(c) < 0) sb.Append(c);
                }
                return sb.ToString();
            }
            if (chars is IEnumerable list)
            {
                foreach (object o in list)
                {
                    string part = o?.ToString();
                    if (!string.IsNullOrEmpty(part)) text = text.Replace(part, string.Empty);
                }
            }
            return text;
        }
    }
}
