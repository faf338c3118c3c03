using System;
using log4net;

namespace ZENMETOR.Util
{
    /// <summary>
    /// Writes the utility's log lines through log4net (configured by the host program).
    /// </summary>
    public class Log4NetLogger
    {
        public enum LogType
        {
            Info,
            Error
        }

        private static readonly ILog log = LogManager.GetLogger(typeof(Log4NetLogger));

        public void AppendLog(string message, LogType type, Exception exception)
        {
            if (type == LogType.Error) log.Error(message, exception);
            else log.Info(message, exception);
        }
    }
}
