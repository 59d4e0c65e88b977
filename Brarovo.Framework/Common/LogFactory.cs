using System;
using log4net;

namespace Brarovo.Framework.Common
{
    /// <summary>
    /// Hands out log4net loggers.
    /// </summary>
    public sealed class LogFactory
    {
        private static readonly LogFactory instance = new LogFactory();

        public static LogFactory Instance
        {
            get { return instance; }
        }

        public ILog GetLogger(Type type)
        {
            return LogManager.GetLogger(type);
        }
    }

    /// <summary>
    /// Gets the logger of a type when it is first used.
    /// </summary>
    public class LogWrapper
    {
        private readonly Lazy<ILog> log;

        public LogWrapper(Type type)
        {
            log = new Lazy<ILog>(() => LogFactory.Instance.GetLogger(type));
        }

        public ILog Log
        {
            get { return log.Value; }
        }
    }
}
