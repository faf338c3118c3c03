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
            Error,
            Exception,
            Trial
        }

        private static readonly ILog log = LogManager.GetLogger(typeof(Log4NetLogger));

        public void AppendLog(string message, LogType type, Exception exception = null)
        {
            // Error and Exception both log at error level, Trial at debug level, and Info or any
            // other value at info level. The exception may be null.
            switch (type)
            {
                case LogType.Error:
                case LogType.Exception:
                    log.Error(message, exception);
                    break;
                case LogType.Trial:
                    log.Debug(message, exception);
                    break;
                default:
                    log.Info(message, exception);
                    break;
            }
        }
    }
}
