// Stand-in for the suite's platform (host): a plain file logger with the API the module calls.
using System;
using System.Collections.Generic;
using System.IO;
using Welririx.Core.Logging.Appender;

namespace Welririx.Core.Logging
{
    public enum LogLevel
    {
        Debug,
        Info,
        Warn,
        Error
    }

    /// <summary>The logger behind an <see cref="ILog"/>.</summary>
    public interface ILogger
    {
        string Name { get; }
        LogLevel LogLevel { get; set; }
        void Write(LogLevel level, string message);
    }

    /// <summary>Logging calls of the module.</summary>
    public interface ILog
    {
        ILogger Logger { get; }
        bool IsDebugEnabled { get; }
        bool IsInfoEnabled { get; }
        bool IsWarnEnabled { get; }
        bool IsErrorEnabled { get; }
        void Debug(object message);
        void DebugFormat(string format, params object[] args);
        void Info(object message);
        void InfoFormat(string format, params object[] args);
        void Warn(object message);
        void WarnFormat(string format, params object[] args);
        void Error(object message);
        void Error(object message, Exception exception);
        void ErrorFormat(string format, params object[] args);
    }

    /// <summary>Hands out one named logger per name.</summary>
    public static class LogService
    {
        private static readonly Dictionary<string, ILog> Logs = new Dictionary<string, ILog>();

        public static ILog GetLogger(string name)
        {
            lock (Logs)
            {
                if (!Logs.TryGetValue(name, out var log))
                {
                    log = new Log(new Logger.DefaultLogger(name));
                    Logs.Add(name, log);
                }
                return log;
            }
        }

        private class Log : ILog
        {
            public Log(ILogger logger)
            {
                Logger = logger;
            }

            public ILogger Logger { get; }
            public bool IsDebugEnabled => Logger.LogLevel <= LogLevel.Debug;
            public bool IsInfoEnabled => Logger.LogLevel <= LogLevel.Info;
            public bool IsWarnEnabled => Logger.LogLevel <= LogLevel.Warn;
            public bool IsErrorEnabled => Logger.LogLevel <= LogLevel.Error;
            public void Debug(object message) => Logger.Write(LogLevel.Debug, Convert.ToString(message));
            public void DebugFormat(string format, params object[] args) => Logger.Write(LogLevel.Debug, Format(format, args));
            public void Info(object message) => Logger.Write(LogLevel.Info, Convert.ToString(message));
            public void InfoFormat(string format, params object[] args) => Logger.Write(LogLevel.Info, Format(format, args));
            public void Warn(object message) => Logger.Write(LogLevel.Warn, Convert.ToString(message));
            public void WarnFormat(string format, params object[] args) => Logger.Write(LogLevel.Warn, Format(format, args));
            public void Error(object message) => Logger.Write(LogLevel.Error, Convert.ToString(message));
            public void Error(object message, Exception exception) => Logger.Write(LogLevel.Error, Convert.ToString(message) + Environment.NewLine + exception);
            public void ErrorFormat(string format, params object[] args) => Logger.Write(LogLevel.Error, Format(format, args));

            private static string Format(string format, object[] args)
            {
                return args == null || args.Length == 0 ? format : string.Format(format, args);
            }
        }
    }
}

namespace Welririx.Core.Logging.Logger
{
    /// <summary>Writes the lines at or above its level to its appenders.</summary>
    public class DefaultLogger : ILogger
    {
        private readonly List<IAppender> _appenders = new List<IAppender>();

        public DefaultLogger(string name)
        {
            Name = name;
            LogLevel = LogLevel.Info;
        }

        public string Name { get; }
        public LogLevel LogLevel { get; set; }

        public void AddAppender(IAppender appender)
        {
            lock (_appenders)
                _appenders.Add(appender);
        }

        public void Write(LogLevel level, string message)
        {
            if (level < LogLevel)
                return;
            lock (_appenders)
                foreach (var appender in _appenders)
                    appender.Append(Name, level, message);
        }
    }
}

namespace Welririx.Core.Logging.Layout
{
    public interface ILayout
    {
        string Format(string loggerName, LogLevel level, string message);
    }

    /// <summary>"time [level] logger: message".</summary>
    public class ResultLayout : ILayout
    {
        public string Format(string loggerName, LogLevel level, string message)
        {
            return string.Format("{0:yyyy-MM-dd HH:mm:ss.fff} [{1}] {2}: {3}", DateTime.Now, level, loggerName, message);
        }
    }
}

namespace Welririx.Core.Logging.Appender
{
    public interface IAppender
    {
        void Append(string loggerName, LogLevel level, string message);
    }

    /// <summary>Appends lines to a file; with RollingMode.None the file only grows.</summary>
    public class RollingFileAppender : IAppender
    {
        public enum RollingMode
        {
            None,
            Size,
            Date
        }

        public string FileName { get; set; }
        public RollingMode RollingStyle { get; set; }
        public Layout.ILayout Layout { get; set; }

        public void Append(string loggerName, LogLevel level, string message)
        {
            var line = Layout != null ? Layout.Format(loggerName, level, message) : message;
            File.AppendAllText(FileName, line + Environment.NewLine);
        }
    }
}
