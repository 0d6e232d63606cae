/*
 * Collects formatted log lines in memory instead of sending them to NLog. Every override builds
 * one line through BuildFullMessage and appends it with Save; GetLogs returns a snapshot of all
 * lines so far and Reset empties them. Save, GetLogs and Reset share one lock, so lines from
 * different threads never interleave.
 */
using System;
using System.Text;
using System.Diagnostics;
using System.Threading;

namespace DortaRia.Common.StructuredLogging
{
    internal class LocalStructuredLogger : NLogStructuredLogger, ILocalStructuredLogger
    {
        private readonly object _messagesLock = new object();

        private readonly StringBuilder _logMessages = new StringBuilder();

        /// <summary>
        /// The base still sets up an NLog factory for the default logger name, though these
        /// overrides never write to it.
        /// </summary>
        internal LocalStructuredLogger()
            : base(NLogStructuredLogger.DFLT_LOGGER_NAME)
        { }

        public string GetLogs()
        {
            lock(_messagesLock)
            {
                return _logMessages.ToString();
            }
        }

        /// <summary>
        /// Resets the logger messages.
        /// </summary>
        public void Reset()
        {
            lock(_messagesLock)
            {
                _logMessages.Clear();
            }
        }

        public override void Debug(string message)
        {
            Save(BuildFullMessage(LogLevel.Debug, message));
        }

        public override void Debug(Type callerType, string message)
        {
            Save(BuildFullMessage(LogLevel.Debug, message, callerType));
        }

        public override void Info(string message)
        {
            Save(BuildFullMessage(LogLevel.Info, message));
        }

        public override void Info(Type callerType, string message)
        {
            Save(BuildFullMessage(LogLevel.Info, message, callerType));
        }

        public override void Warn(string message)
        {
            Save(BuildFullMessage(LogLevel.Warn, message));
        }

        public override void Warn(Type callerType, string message)
        {
            Save(BuildFullMessage(LogLevel.Warn, message, callerType));
        }

        public override void Error(string message)
        {
            Save(BuildFullMessage(LogLevel.Error, message));
        }

        public override void Error(Type callerType, string message)
        {
            Save(BuildFullMessage(LogLevel.Error, message, callerType));
        }

        /// <summary>
        /// The built prefix becomes the optional message, so ExceptionFormatter puts it before the
        /// exception details, all on one line.
        /// </summary>
        public override void Error(Exception exception, string message = null) =>
            Save(ExceptionFormatter.Format(exception, BuildFullMessage(LogLevel.Error, message)));

        public override void Error(Type callerType, Exception exception, string message = null) =>
            Save(ExceptionFormatter.Format(exception, BuildFullMessage(LogLevel.Error, message, callerType)));

        private void Save(string message)
        {
            lock (_messagesLock)
            {
                _logMessages.AppendLine(message);
            }
        }

        private string BuildFullMessage(LogLevel level, string message, Type callerType = null)
        {
            // Local time with milliseconds, in the same pattern as the default file layout.
            string dateTime = DateTime.Now.ToString("yyyyMMdd-HHmmss.fff");
            Process proc = Process.GetCurrentProcess();
            int threadId = System.Threading.Thread.CurrentThread.ManagedThreadId;

            // Process and thread ids print as at least four uppercase hex digits, e.g. thread 26
            // becomes 001A; the tail holds the caller, tenant, session and device fields from
            // BuildMessage.
            return $"{dateTime}|{level.GetString()}|{proc.Id:X4}|{threadId:X4}" +
                $"|{proc.ProcessName}|{ BuildMessage(message, callerType) }";
        }
    }
}
