using System;
using System.IO;
using System.Text;

namespace Retail.Util
{
    /// <summary>The suite's error log: one file a day, Log\yyyyMMdd.log beside the program.</summary>
    public static class Log
    {
        private static readonly object sync = new object();

        public static string LogFolder
        {
            get { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Log"); }
        }

        /// <summary>Appends the message with the time to today's log file; never throws.</summary>
        public static void ErrorLog(string message)
        {
            try
            {
                lock (sync)
                {
                    Directory.CreateDirectory(LogFolder);
                    string file = Path.Combine(LogFolder, DateUtil.Instance.GetFormatString(DateUtil.DateTimeFormat.Log) + ".log");
                    File.AppendAllText(file,
                        "[" + DateUtil.Instance.GetFormatString(DateUtil.DateTimeFormat.ExactDateTime) + "] " + message + Environment.NewLine,
                        Encoding.UTF8);
                }
            }
            catch
            {
            }
        }
    }
}
