using System;
using System.Diagnostics;
using System.Globalization;
using System.Threading;

namespace Retail.Util
{
    /// <summary>Process, culture and identifier helpers.</summary>
    public class SystemUtil
    {
        private static readonly SystemUtil instance = new SystemUtil();
        public static SystemUtil Instance { get { return instance; } }

        /// <summary>Where a window opens.</summary>
        public enum E_Location
        {
            Manual,
            CenterScreen,
            CenterParent,
        }

        /// <summary>A new unique code (a GUID without dashes, upper case).</summary>
        public string NewGuid
        {
            get { return Guid.NewGuid().ToString("N").ToUpperInvariant(); }
        }

        /// <summary>
        /// True while fewer than maxCount processes of that name run (counting this one when it
        /// has that name), so the caller may go on; false when the limit is reached.
        /// </summary>
        public bool CheckProcess(string processName, int maxCount)
        {
            if (string.IsNullOrEmpty(processName)) return true;
            int count = 0;
            foreach (Process p in Process.GetProcesses())
            {
                try
                {
                    string name = p.ProcessName;
                    if (string.Equals(name, processName, StringComparison.OrdinalIgnoreCase) ||
                        string.Equals(name, processName + ".exe", StringComparison.OrdinalIgnoreCase))
                    {
                        count++;
                    }
                    else if (name == "mono" || name.StartsWith("mono-"))
                    {
                        // Under Mono the programs run as mono processes: look at the command line.
                        string cmd = System.IO.File.Exists("/proc/" + p.Id + "/cmdline")
                            ? System.IO.File.ReadAllText("/proc/" + p.Id + "/cmdline") : string.Empty;
                        if (cmd.IndexOf(processName + ".exe", StringComparison.OrdinalIgnoreCase) >= 0) count++;
                    }
                }
                catch { }
                finally { p.Dispose(); }
            }
            return count < maxCount;
        }

        /// <summary>Sets the culture of this and every new thread of the application domain.</summary>
        public void SetDomainCulture(string cultureName)
        {
            CultureInfo culture = string.IsNullOrEmpty(cultureName) ? CultureInfo.InvariantCulture : new CultureInfo(cultureName);
            Thread.CurrentThread.CurrentCulture = culture;
            Thread.CurrentThread.CurrentUICulture = culture;
            CultureInfo.DefaultThreadCurrentCulture = culture;
            CultureInfo.DefaultThreadCurrentUICulture = culture;
        }
    }
}
