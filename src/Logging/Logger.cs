using System.IO;

using Welririx.Core;
using logging = Welririx.Core.Logging;

namespace Welririx.Core.Messaging.Logging
{
    /// <summary>
    /// Provides a mechanism for the Messaging library to log diagnostic messages.
    /// </summary>
    public static class Logger
    {
        /// <summary>
        /// Guards both lazy creation and replacement of the shared logger.
        /// </summary>
        private static readonly object _sync = new object();

        private static logging.ILog _log;
        /// <summary>
        /// Gets the logger to use for logging operations.
        /// </summary>
        public static logging.ILog Log
        {
            get
            {
                // Double-checked lock: the outer test avoids locking after creation, and the inner
                // test stops two threads from both creating a logger.
                if (_log == null)
                {
                    lock (_sync)
                    {
                        if (_log == null)
                        {
                            _log = CreateLogger("Messaging", "MessagingLog.txt");
                        }
                    }
                }

                return _log;
            }
        }

        /// <summary>
        /// Sets the logger to use for logging operations in the Messaging library.
        /// </summary>
        /// <param name="log">The logger to set.</param>
        public static void SetLogger(logging.ILog log)
        {
            // Replacing the logger under the same lock means a concurrent first Get cannot
            // overwrite a logger set here.
            lock (_sync)
            {
                _log = log;
            }
        }

        private static logging.ILog CreateLogger(string loggerName, string fileName)
        {
            logging.ILog log = logging.LogService.GetLogger(loggerName);

            logging.Appender.RollingFileAppender appender = new logging.Appender.RollingFileAppender();
            // The messaging log file is written to the same directory as the main configured log
            // file.
            appender.FileName = Path.Combine(new FileInfo(ServerApplication.SysConfig.LogDestinationFile).Directory.FullName, fileName);
            appender.RollingStyle = logging.Appender.RollingFileAppender.RollingMode.None;
            appender.Layout = new logging.Layout.ResultLayout();

            // The cast assumes LogService always returns a DefaultLogger, since the level and
            // appender are set on that type.
            logging.Logger.DefaultLogger logger = (logging.Logger.DefaultLogger)log.Logger;
            logger.LogLevel = Result.GetLevel(ServerApplication.SysConfig.LogMinSeverity);
            logger.AddAppender(appender);

            return log;
        }
    }
}
