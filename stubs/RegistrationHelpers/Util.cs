// Stand-in for RegistrationHelpers.Util of the maker's registration library: the date text of the stored
// registration and the licence service's address. The address is the setting "LicenseServiceUrl" of the
// program's configuration file; without it, the local machine, where no licence service answers.
using System;
using System.Configuration;
using System.Globalization;

namespace RegistrationHelpers
{
    public static class Util
    {
        const string DateFormat = "yyyy-MM-dd HH:mm:ss";

        public static string SERVICE_URL
        {
            get { return ConfigurationManager.AppSettings["LicenseServiceUrl"] ?? "http://127.0.0.1/"; }
        }

        public static string DateTimeToString(DateTime date)
        {
            return date.ToString(DateFormat, CultureInfo.InvariantCulture);
        }

        public static DateTime StringToDateTime(string text)
        {
            DateTime date;
            if (DateTime.TryParseExact(text, DateFormat, CultureInfo.InvariantCulture, DateTimeStyles.None, out date))
                return date;
            return DateTime.Parse(text, CultureInfo.InvariantCulture);
        }
    }
}
