using System;
using log4net;

namespace Retail.Util
{
    /// <summary>A logger on log4net (configured by the program's config file); the access layers log their failures through it.</summary>
    public class Log4NetLogger
    {
        private readonly ILog log;

        public Log4NetLogger() : this("Retail")
        {
        }

        public Log4NetLogger(string name)
        {
            log = LogManager.GetLogger(typeof(Log4NetLogger).Assembly, name);
        }

        public void Info(string message)
        {
            log.Info(message);
        }

        public void Error(string message, Exception ex = null)
        {
            log.Error(message, ex);
        }
    }
}
