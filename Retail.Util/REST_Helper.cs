using System;
using System.Configuration;
using System.Net;

namespace Retail.Util
{
    /// <summary>
    /// Stand-in for the client of the maker's licence and update server and of its hub lookup,
    /// which cannot be reached here. The licence question always refuses; the hub endpoint is
    /// read from the setting "SignalREndPoint" (host:port, e.g. 127.0.0.1:8085) of the program's
    /// config file, and is null while none is set.
    /// </summary>
    public static class REST_Helper
    {
        public class CanUpgradeResult
        {
            public bool Pass { get; set; }
            public int FailedCode { get; set; }
            public POPsAuthService.Models.POPsGenerateKeyData.LicenseTypeEnum LicenseType { get; set; }
            public object UserData { get; set; }
        }

        /// <summary>Whether the product key may take an update: always refused (no licence server).</summary>
        public static CanUpgradeResult CanUpgrade(object popsData)
        {
            return new CanUpgradeResult { Pass = false, FailedCode = 1, UserData = string.Empty };
        }

        /// <summary>Reports an installed version to the update server: there is none, so nothing is sent.</summary>
        public static void UpdateVersion(object updateLog)
        {
        }

        public static IPEndPoint GetSignalREndPoint()
        {
            try
            {
                string setting = ConfigurationManager.AppSettings["SignalREndPoint"];
                if (string.IsNullOrWhiteSpace(setting)) return null;
                int colon = setting.LastIndexOf(':');
                if (colon < 0) return null;
                IPAddress address = IPAddress.Parse(setting.Substring(0, colon).Trim());
                return new IPEndPoint(address, int.Parse(setting.Substring(colon + 1).Trim()));
            }
            catch
            {
                return null;
            }
        }
    }
}
