using NLog;
using NLog.LayoutRenderers;
using NLog.Layouts;
using NLog.Targets;
using NLog.Targets.Wrappers;
using System;
using System.IO;

namespace DortaRia.Common.StructuredLogging
{
    public static class LoggerManager
    {
        /// <summary>
        /// When set, new loggers write to the console instead of the default log file.
        /// </summary>
        public static bool EnableDebugConfig { get; set; }

        /// <summary>
        /// Sets the log directory and log file name used by the default loggers.
        /// </summary>
        public static void SetServiceInfo(string commonLogDirectory, string serviceName)
        {
            // Example: "C:\logs" and "Svc" give C:\logs\Svc\Svc.log. Call this before creating
            // loggers, as each new logger reads these values.
            LogDirectory = Path.Combine(commonLogDirectory, serviceName);
            LogFileNameWithoutExtension = serviceName;
        }
        
        /// <summary>
        /// Returns a standard Non-configurable logger..
        /// </summary>
        /// <returns></returns>
        public static IStructuredLogger GetLogger()
        {
            ConfigureGlobalSettings();
            return new NLogStructuredLogger();
        }

        /// <summary>
        /// Use when you need a logger that's bound to a device.
        /// </summary>
        /// <returns></returns>
        public static IDeviceStructuredLogger GetDeviceLogger()
        {
            ConfigureGlobalSettings();
            return new DeviceStructuredLogger();
        }

        /// <summary>
        /// Use this when you need a logger whose messages are kept in memory so that the caller can
        /// retrieve them as a string.
        /// </summary>
        /// <returns></returns>
        public static ILocalStructuredLogger GetLocalLogger()
        {
            ConfigureGlobalSettings();
            return new LocalStructuredLogger();
        }

        /// <summary>
        /// Use when you need dynamic rules and targets.
        /// </summary>
        /// <returns></returns>
        public static IConfigurableStructuredLogger GetConfigurableLogger()
        {
            ConfigureGlobalSettings();
            return new ConfigurableStructuredLogger();
        }

        /// <summary>
        /// add this for global exception handler to catch all unhandled exceptions.
        /// </summary>
        public static void AddUnhandledExceptionLogging()
        {
            // Adds one more handler on each call, so calling it twice logs each exception twice.
            AppDomain.CurrentDomain.UnhandledException += UnhandledExceptionLogger.LogUnhandledException;
        }

        private static volatile bool _globalSettingsConfigured = false;

        private static void ConfigureGlobalSettings()
        {
            // "hex" is registered once, before any logger config uses the layout that needs it.
            lock (_lock)
            {
                if (_globalSettingsConfigured)
                {
                    return;
                }

                // The default file layout uses ${hex:...}, so this must run before the first
                // logger is created.
                LayoutRenderer.Register("hex", typeof(HexLayoutRenderer));

                _globalSettingsConfigured = true;
            }
        }

        internal const string DEFAULT_ASYNC_TARGET = "standard_async_tgt";
        internal const string DEFAULT_FILE_TARGET = "standard_file_tgt";

        internal const string ARCHIVE = "Archive";
        internal const string LOG_EXT = ".log";

        internal static string LogDirectory = @"C:\logs";
        internal static string LogFileNameWithoutExtension = $"UNCONFIGURED";

        private static readonly object _lock = new object();
    }
}
