using System.Globalization;

namespace Retail.Object
{
    public static class Language
    {
        /// <summary>The culture the programs run under, whatever the machine's setting.</summary>
        public static CultureInfo InvariantCulture
        {
            get { return CultureInfo.InvariantCulture; }
        }
    }
}
