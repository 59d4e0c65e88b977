/*
 * Sets log4net up to write to softphone.log inside the given directory through one
 * ZippedRollingFileAppender, and exposes the resulting logger; disposing shuts log4net down.
 */
namespace Brarovo.Softphone.Host.ConsoleUtils
{
    using System;
    using System.IO;

    using log4net;
    using log4net.Appender;
    using log4net.Config;
    using log4net.Core;
    using log4net.Layout;

    internal sealed class Logger : IDisposable
    {
        private const int LogFileAgeDays = 90;

        /// <summary>
        /// The pattern writes the timestamp to the millisecond in brackets, the level right-aligned
        /// in 5 characters and the thread in 2, then the message and a newline.
        /// </summary>
        private const string DateYyyyMmDdHhMmSsFffPtmn = "[%date{yyyy-MM-dd HH:mm:ss,fff}] %5p [%2t] - %m%n";

        private const string HostLogFileName = "softphone.log";

        public Logger(string logFilePath)
        {
            if (logFilePath == null) throw new ArgumentNullException("logFilePath");

            var appender = new ZippedRollingFileAppender(true, LogFileAgeDays)
            {
                File = Path.Combine(logFilePath, HostLogFileName),
                Layout =
                    new PatternLayout(DateYyyyMmDdHhMmSsFffPtmn),
                LockingModel = new FileAppender.ExclusiveLock()
            };
            // Attaches the appender to the root logger, which the empty-named logger below
            // inherits; ActivateOptions then applies the properties set above.
            BasicConfigurator.Configure(appender);
            appender.ActivateOptions();

            this.Log = LogManager.GetLogger(String.Empty);
        }

        public void Dispose()
        {
            LogManager.Shutdown();
        }

        public ILog Log { get; }
    }
}
