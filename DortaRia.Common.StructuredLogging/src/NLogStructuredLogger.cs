using System;
using NLog;
using NLog.Config;
using NLog.Targets.Wrappers;
using NLog.Targets;
using NLog.Layouts;
using System.IO;
using NLog.Time;

namespace DortaRia.Common.StructuredLogging
{
    public class NLogStructuredLogger : IStructuredLogger
    {
        /// <summary>
        /// Unset fields are written as empty, which leaves an empty slot between the pipes.
        /// </summary>
        internal const string UNSET = "";
        internal const string DFLT_LOGGER_NAME = "StandardLogger";

        /// <summary>
        /// Gets or sets the current TenantName.
        /// </summary>
        public string TenantName { get; set; } = UNSET;

        /// <summary>
        /// Gets or sets the current SessionID.
        /// </summary>
        public string SessionID { get; set; } = UNSET;

        private readonly Logger _logger;
        protected readonly LogFactory _logFactory;
        protected readonly string _loggerName;

        /// <summary>
        /// The device field written into each message. Cannot be known right upon creating this logger
        /// unless the device is known up front.
        /// </summary>
        protected string _deviceIdField = UNSET;

        public NLogStructuredLogger(string name = NLogStructuredLogger.DFLT_LOGGER_NAME)
        {
            _loggerName = name;
            // Each logger has its own LogFactory, so config changes on one don't reach the others.
            _logFactory = new LogFactory();
            ConfigureLogger();
            _logger = _logFactory.GetLogger(name);
        }

        private void ConfigureLogger()
        {
            // In debug mode the console config is set first, so the check below keeps the default
            // file target from being added.
            if (StructuredLogging.LoggerManager.EnableDebugConfig)
            {
                LoggingConfiguration outconfig = new LoggingConfiguration();
                outconfig.AddRule(NLog.LogLevel.Debug, NLog.LogLevel.Error, new ConsoleTarget("logconsole"), "*");
                _logFactory.Configuration = outconfig;
            }

            // only set the configuration if it hasn't been set by something else.
            if (_logFactory.Configuration != null)
            {
                return;
            }

            // create our default file and async target
            FileTarget fileTarget = new FileTarget("standard_file_tgt")
            {
                Layout = "${date:format=yyyyMMdd-HHmmss.fff}|${level:format=FirstCharacter}|${hex:inner=${processid}}|${hex:inner=${threadid}}|${processname}|${message}",
                // writes from multiple processes to the same file are not coordinated.
                ConcurrentWrites = false,

                // the log file won't stay open between write opertaions for each
                // event being logged.
                KeepFileOpen = false,

                // turn on archiving of the log file when a new day starts.
                ArchiveNumbering = ArchiveNumberingMode.Date,
                ArchiveEvery = FileArchivePeriod.Day,
                MaxArchiveFiles = 35,
                ArchiveDateFormat = "yyyyMMdd"
            };

            // set the filename after defining the target to use full path.
            fileTarget.FileName = Path.Combine(LoggerManager.LogDirectory, $"{LoggerManager.LogFileNameWithoutExtension}.log");
            // {#} is where NLog puts the archive date, in yyyyMMdd form as set above.
            fileTarget.ArchiveFileName = Path.Combine(LoggerManager.LogDirectory, "Archive", $"{ LoggerManager.LogFileNameWithoutExtension}-{{#}}.log");

            // wrap file target in async target so we don't block on slow IO.
            AsyncTargetWrapper asyncWrapperTarget = new AsyncTargetWrapper("standard_async_tgt", fileTarget)
            {
                QueueLimit = 100000,
                BatchSize = 500,
                OverflowAction = AsyncTargetWrapperOverflowAction.Block
            };

            // default config rules comes from here:
            _logFactory.Configuration = new LoggingConfiguration();
            _logFactory.Configuration.AddTarget(fileTarget);
            _logFactory.Configuration.AddTarget(asyncWrapperTarget);
            // The rule matches only the default logger name; other names need their own rule, as
            // ConfigurableStructuredLogger adds.
            _logFactory.Configuration.AddRule(NLog.LogLevel.Debug, NLog.LogLevel.Error, asyncWrapperTarget, DFLT_LOGGER_NAME);
            // reassign the config so the factory initializes the targets added above.
            _logFactory.Configuration = _logFactory.Configuration;

            // use a fast time source instead of NLog's default accurate one.
            TimeSource.Current = new FastUtcTimeSource();
        }

        public virtual void Debug(string message) => _logger.Debug(BuildMessage(message));
        public virtual void Debug(Type callerType, string message) => _logger.Debug(BuildMessage(message, callerType));
        public virtual void Info(string message) => _logger.Info(BuildMessage(message));
        public virtual void Info(Type callerType, string message) => _logger.Info(BuildMessage(message, callerType));
        public virtual void Warn(string message) => _logger.Warn(BuildMessage(message));
        public virtual void Warn(Type callerType, string message) => _logger.Warn(BuildMessage(message, callerType));
        public virtual void Error(string message) => _logger.Error(BuildMessage(message));
        public virtual void Error(Type callerType, string message) => _logger.Error(BuildMessage(message, callerType));
        /// <summary>
        /// The exception is turned into text, so NLog gets a plain message with no exception
        /// object.
        /// </summary>
        public virtual void Error(Exception exception, string message = null) => _logger.Error(ExceptionFormatter.Format(exception, BuildMessage(message)));
        public virtual void Error(Type callerType, Exception exception, string message = null) => _logger.Error(ExceptionFormatter.Format(exception, BuildMessage(message, callerType)));

        protected string BuildMessage(string message, Type callerType = null)
        {
            // Field order is caller|tenant|session|device|message; parsers rely on this order.
            return
                $"{ Get(callerType?.FullName) }|"
                + $"{ Get(TenantName) }|"
                + $"{ Get(SessionID) }|"
                + $"{ Get(_deviceIdField) }|"
                + message;
        }

        /// <summary>
        /// Maps null to empty so a missing caller type still leaves its field in place.
        /// </summary>
        private static string Get(string field) => field ?? UNSET;

        public void Dispose()
        {
            // Disposing the factory flushes and closes this logger's own targets.
            _logFactory.Dispose();
        }
    }
}
