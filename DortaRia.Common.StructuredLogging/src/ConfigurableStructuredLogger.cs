using System.IO;
using NLog.Config;
using NLog;
using System.Linq;
using NLog.Layouts;
using NLog.Targets;
using NLog.Targets.Wrappers;

namespace DortaRia.Common.StructuredLogging
{
    /// <summary>
    /// Each instance gets a GUID logger name, so its rule and targets do not collide with other
    /// instances in the config.
    /// </summary>
    public class ConfigurableStructuredLogger : NLogStructuredLogger, IConfigurableStructuredLogger
    {
        /// <summary>
        /// Used only to lock on when performing actions on the "guaranteed to not be modified by other threads duing
        /// execution" in-memory NLog LoggingConfiguration object. The multi threading modifications we need to
        /// do to the config are safeguarded here. We use a single lock object for all instances because because they all
        /// refer to the same underlying shared config object.
        /// </summary>
        protected static readonly object configLock = new object();

        /// <summary>
        /// Gets or sets current log path.
        /// </summary>
        public string LogPath
        {
            // This may be a derived path; DeviceStructuredLogger replaces it with a per-device
            // path.
            get { return _logFullPath; }
            // Setting LogPath also sets LogFileName and LogDirectory, and those setters apply the
            // config.
            set { SetLogPath(value); }
        }

        /// <summary>
        /// Gets or sets current log directory path.
        /// </summary>
        public string LogDirectory
        {
            get { return _logDirectory; }
            set { SetLogDirectory(value); }
        }

        /// <summary>
        /// Gets or sets current log file name.
        /// </summary>
        public string LogFileName
        {
            get { return _logFileName; }
            set { SetLogFileName(value); }
        }

        /// <summary>
        /// True once targets and a rule exist for this logger; after that only the file name is
        /// changed.
        /// </summary>
        private bool _ruleCreated = false;

        protected string _logFullPath;

        /// <summary>
        /// The name of the log file without a path.
        /// </summary>
        protected string _logFileName;

        /// <summary>
        /// The full path to the log directory
        /// </summary>
        protected string _logDirectory;

        /// <summary>
        /// The name of the log file without an extension and path.
        /// </summary>
        protected string _logFileWithoutExtension;

        /// <summary>
        /// The extension of the log file.
        /// </summary>
        protected string _logFileExtension;

        /// <summary>
        /// The unique name is passed to the base, so the base LogFactory looks up a logger under
        /// that name.
        /// </summary>
        public ConfigurableStructuredLogger() : base(GetUniqueName())
        {
        }

        protected virtual void OnLogPathConfigured()
        {
            // Derived loggers may defer this until more is known; see DeviceStructuredLogger.
            UpdateNLogConfiguration();
        }

        protected bool LogPathExists()
        {
            // Both parts must be known before a path can be built; the full path alone is not
            // enough.
            return _logDirectory != null && _logFileName != null;
        }

        protected void UpdateNLogConfiguration()
        {
            // NLog config isn't thread safe, so changes to it are serialized.
            lock (configLock)
            {
                // A path already set is kept; setting the directory or file name clears it, so it
                // is joined again from directory and file name.
                if (_logFullPath == null)
                {
                    _logFullPath = Path.Combine(_logDirectory, _logFileName);
                }
                LoggingConfiguration config = _logFactory.Configuration;

                // create the rules for the base logger name..

                if (!_ruleCreated)
                {
                    // Needs the default file and async targets in this factory's config; it reads
                    // their settings.
                    BuildLoggerRule(config);
                    _ruleCreated = true;
                }
                else
                {
                    // Only the file name changes later; the rule and the async wrapper stay as
                    // they are.
                    FileTarget target = config.FindTargetByName<FileTarget>(GetFileTargetName());
                    if (target != null)
                    {
                        target.FileName = LogPath;
                    }
                }

                // reassign the config so the factory applies the changes.
                _logFactory.Configuration = config;
            }
        }

        private void SetLogPath(string filePath)
        {
            if (filePath == null)
            {
                // A null path is ignored, so the directory and file name keep their earlier
                // values.
                return;
            }
            _logFullPath = filePath;
            // The file name is set before the directory, so the config is applied only once, when
            // the directory is set.
            LogFileName = Path.GetFileName(filePath);
            LogDirectory = Path.GetDirectoryName(filePath);
        }

        private void SetLogDirectory(string logDirectory)
        {
            _logDirectory = logDirectory;
            _logFullPath = null;

            // directory and filename are needed before we can complete the config.
            if (LogPathExists())
            {
                OnLogPathConfigured();
            }
        }

        private void SetLogFileName(string fileName)
        {
            _logFileName = fileName;
            _logFullPath = null;

            _logFileExtension = Path.GetExtension(_logFileName);
            if (!string.IsNullOrEmpty(_logFileExtension))
            {
                // Example: "svc.log" gives extension ".log" and "svc". IndexOf finds the first
                // match, so "a.log.log" gives "a".
                _logFileWithoutExtension = _logFileName.Substring(0, _logFileName.IndexOf(_logFileExtension));
            }
            else
            {
                _logFileWithoutExtension = _logFileName;
            }

            // directory and filename are needed before we can complete the config.
            if (LogPathExists())
            {
                OnLogPathConfigured();
            }
        }

        private void BuildLoggerRule(LoggingConfiguration config)
        {
            // Copy the settings of the default targets into new targets for this logger.
            FileTarget baseFileTarget = config.FindTargetByName<FileTarget>(LoggerManager.DEFAULT_FILE_TARGET);
            // Copies the size archiving settings of the default target; the daily ArchiveEvery
            // setting is not copied.
            FileTarget fileTarget = new FileTarget(GetFileTargetName())
            {
                FileName = LogPath,
                Layout = baseFileTarget.Layout,
                ConcurrentWrites = baseFileTarget.ConcurrentWrites,
                KeepFileOpen = baseFileTarget.KeepFileOpen,
                ArchiveAboveSize = baseFileTarget.ArchiveAboveSize,
                MaxArchiveFiles = baseFileTarget.MaxArchiveFiles,
                ArchiveNumbering = baseFileTarget.ArchiveNumbering
            };
            AsyncTargetWrapper baseAyncTargetWrapper = config.FindTargetByName<AsyncTargetWrapper>(LoggerManager.DEFAULT_ASYNC_TARGET);
            // The queue limit, batch size and overflow action match the default async wrapper, so
            // a full queue acts the same way.
            AsyncTargetWrapper asyncTargetWrapper = new AsyncTargetWrapper($"{_loggerName}AsyncTarget", fileTarget)
            {
                QueueLimit = baseAyncTargetWrapper.QueueLimit,
                BatchSize = baseAyncTargetWrapper.BatchSize,
                OverflowAction = baseAyncTargetWrapper.OverflowAction
            };
            config.AddTarget(fileTarget);
            config.AddTarget(asyncTargetWrapper);

            // Take the levels from the default logger rule if there is one.
            LoggingRule existingRule =
                config.LoggingRules.FirstOrDefault(r =>
                {
                    return r.LoggerNamePattern == NLogStructuredLogger.DFLT_LOGGER_NAME;
                });

            // Uses the lowest and highest level of the default rule and falls back to Debug to
            // Error when there is none.
            config
                .AddRule(existingRule?.Levels.First() ?? NLog.LogLevel.Debug,
                    existingRule?.Levels.Last() ?? NLog.LogLevel.Error,
                    asyncTargetWrapper,
                    _loggerName);
        }

        private static string GetUniqueName()
        {
            // A fresh GUID per call makes each logger name unique within its factory.
            return System.Guid.NewGuid().ToString();
        }

        private string GetFileTargetName()
        {
           // Derived from the logger name so UpdateNLogConfiguration can find the target again.
           return $"{_loggerName}FileTarget";
        }
    }
}
