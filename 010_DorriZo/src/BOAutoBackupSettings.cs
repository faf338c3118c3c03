/*
 * Loads the automatic backup settings from the back-office settings row with code A0216 into
 * static fields and reports whether a backup may run. RefreshData must be called before
 * CanTackBackup means anything. Both require this process to be the server with a live back-office
 * connection (VarDataLayer.BOState), which Program_Start sets.
 */
using Retail.DataLayer;
using Retail.Object;
using Retail.Util;
using System;
using System.Linq;
using System.Timers;

namespace DorriZo
{
    public static class BOAutoBackupSettings
    {
        public static Timer timer;

        public static BASD BASD;

        public static int maxFileCount;
        public static string path;
        public static bool enabled;
        public static DateTime? time;
        public static bool compress;

        public static bool CanTackBackup
        {
            get
            {
                // True only when the settings were loaded, backup is enabled, the path is not
                // blank and Field5 parsed as a time; compress and maxFileCount do not affect it.
                return (VarDataLayer.IsServer && VarDataLayer.BOState && BASD != null && enabled && !string.IsNullOrWhiteSpace(path) && time.HasValue && time.HasValue);
            }
        }

        public static void RefreshData()
        {
            try
            {
                if (VarDataLayer.IsServer && VarDataLayer.BOState)
                {
                    DLBASD dLBASD = new DLBASD();
                    dLBASD.AccessLayer = VarDataLayer.AccessBackoffice;
                    // When no A0216 row exists, BASD becomes null and the other fields keep their
                    // previous values.
                    if ((BASD = dLBASD.GetData("%", "A0216").ToList().FirstOrDefault()) != null)
                    {
                        maxFileCount = ConvertUtil.Instance.ToInt32(BASD.Field1);
                        // Only negative values are replaced: a Field1 of -3 becomes 10, while 0
                        // stays 0.
                        if (maxFileCount < 0)
                        {
                            maxFileCount = 10;
                        }
                        path = BASD.Field3;
                        enabled = ConvertUtil.Instance.ToBoolean(BASD.Field4);
                        DateTime t;
                        if (DateTime.TryParse(BASD.Field5, out t))
                        {
                            time = t;
                        }
                        else
                        {
                            time = null;
                        }
                        compress = ConvertUtil.Instance.ToBoolean(BASD.Field6);
                    }
                }
            }
            catch
            {
                throw;
            }
        }
    }
}
