/*
 * Buffers log calls made before the device is known, then writes them to a per-device file. Each
 * logging override asks CanWrite, which queues the call while no id is set and lets it through
 * once the id and a file name exist. SetDeviceId stores the id, moves the file into a folder named
 * after the device, and replays the queue once through the base methods. DeviceId must be set
 * after LogDirectory and LogFileName (or LogPath), or it is ignored.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace DortaRia.Common.StructuredLogging
{
    public class DeviceStructuredLogger : ConfigurableStructuredLogger, IDeviceStructuredLogger
    {
        private int _deviceId;

        /// <summary>
        /// Volatile because OnLogPathConfigured reads it without the lock; it turns true only once,
        /// inside the lock, when the queue is replayed.
        /// </summary>
        private volatile bool _deviceIdHasBeenSet;

        /// <summary>
        /// Filled by CanWrite and emptied after the first replay.
        /// </summary>
        private readonly List<LogDetail> _preDefinedDeviceLogs = new List<LogDetail>();

        private readonly object _preDefinedDeviceLock = new object();

        /// <summary>
        /// Gets or sets log device id.
        /// </summary>
        public int DeviceId
        {
            get { return _deviceId; }
            set { SetDeviceId(value); }
        }

        /// <summary>
        /// Gets or sets the filename suffix for a log that's writing logs for an unknown device.
        /// </summary>
        /// <value>The filename suffix for a log that's writing logs for an unknown device.</value>
        public string UnknownDeviceFileSuffix { get; set; }

        /// <summary>
        /// Each override forwards to the base only when CanWrite allows it; otherwise the call is
        /// queued or dropped.
        /// </summary>
        public override void Debug(string message)
        {
            if(CanWrite(LogLevel.Debug, message))
            {
                base.Debug(message);
            }
        }

        public override void Debug(Type callerType, string message)
        {
            if(CanWrite(LogLevel.Debug, message, callerType))
            {
                base.Debug(callerType, message);
            }
        }

        public override void Info(string message)
        {
            {
                if (CanWrite(LogLevel.Info, message))
                {
                    base.Info(message);
                }
            }
        }

        public override void Info(Type callerType, string message)
        {
            {
                if (CanWrite(LogLevel.Info, message, callerType))
                {
                    base.Info(callerType, message);
                }
            }
        }

        public override void Warn(string message)
        {
            if(CanWrite(LogLevel.Warn, message))
            {
                base.Warn(message);
            }
        }

        public override void Warn(Type callerType, string message)
        {
            if(CanWrite(LogLevel.Warn, message, callerType))
            {
                base.Warn(callerType, message);
            }
        }

        public override void Error(string message)
        {
            if(CanWrite(LogLevel.Error, message))
            {
                base.Error(message);
            }
        }

        public override void Error(Type callerType, string message)
        {
            if(CanWrite(LogLevel.Error, message, callerType))
            {
                base.Error(callerType, message);
            }
        }

        /// <summary>
        /// The exception object itself is queued and is formatted only when the queue is replayed.
        /// </summary>
        public override void Error(Exception exception, string message = null)
        {
            if (CanWrite(LogLevel.Error, message, null, exception))
            {
                base.Error(exception, message);
            }
        }

        public override void Error(Type callerType, Exception exception, string message = null)
        {
            if (CanWrite(LogLevel.Error, message, callerType, exception))
            {
                base.Error(callerType, exception, message);
            }
        }

        /// <summary>
        /// Until an id is set no file target is built; afterwards a new directory or file name
        /// keeps the device folder in the rebuilt path.
        /// </summary>
        protected override void OnLogPathConfigured()
        {
            // if the device ID id not set yet, then the file path is not built because we don't
            // know what log file to register it with yet.
            if(!_deviceIdHasBeenSet)
            {
                return;
            }

            UpdateFilePath();
        }

        /// <summary>
        /// With a file name but no id the call is queued and false returned; with both it returns
        /// true; with no file name the call is neither queued nor written.
        /// </summary>
        private bool CanWrite(LogLevel level, string message, Type callerType = null, Exception ex = null)
        {
            lock (_preDefinedDeviceLock)
            {
                if (!_deviceIdHasBeenSet && _logFileName != null)
                {
                    _preDefinedDeviceLogs
                        .Add(new LogDetail()
                        {
                            Level = level,
                            Message = message,
                            CallerType = callerType,
                            LogException = ex
                        });
                }
                return _deviceIdHasBeenSet && _logFileName != null;
            }
        }

        private void SetDeviceId(int id)
        {
            // With no directory or file name the id is not stored; later calls update the path and
            // the device field written into each message, but replay nothing.
            if (!LogPathExists())
            {
                return;
            }
            _deviceId = id;
            _deviceIdField = _deviceId.ToString();
            UpdateFilePath();

            lock (_preDefinedDeviceLock)
            {
                // A concurrent CanWrite either queues before this lock is taken and is replayed,
                // or runs after and finds the flag set, so no call is left in the queue.
                if (!_deviceIdHasBeenSet)
                {
                    _deviceIdHasBeenSet = true;
                    foreach (LogDetail log in _preDefinedDeviceLogs)
                    {
                        switch (log.Level)
                        {
                            case LogLevel.Debug:
                                // Base methods skip CanWrite; a null caller type gives an empty
                                // first field, as the overloads without one do.
                                base.Debug(log.CallerType, log.Message);
                                break;
                            case LogLevel.Info:
                                base.Info(log.CallerType, log.Message);
                                break;
                            case LogLevel.Warn:
                                base.Warn(log.CallerType, log.Message);
                                break;
                            case LogLevel.Error:
                                if (log.LogException != null)
                                {
                                    base.Error(log.CallerType, log.LogException, log.Message);
                                }
                                else
                                {
                                    base.Error(log.CallerType, log.Message);
                                }
                                break;
                        }
                    }
                    _preDefinedDeviceLogs.Clear();
                }
            }
        }

        /// <summary>
        /// Example: directory C:\logs\svc, file svc.log and id 12 give C:\logs\svc\12\svc.log.
        /// </summary>
        private void UpdateFilePath()
        {
            string baseFileName = _logFileWithoutExtension;
            string deviceIdAndOrSuffix = DeviceId.ToString();

            // Ids of zero or below use an "unknown" folder, and a non-blank suffix is added to the
            // name: suffix sim gives unknown\svc_sim.log.
            if (DeviceId <= 0)
            {
                deviceIdAndOrSuffix = "unknown";
                if (! string.IsNullOrWhiteSpace(UnknownDeviceFileSuffix))
                {
                    baseFileName = $"{_logFileWithoutExtension}_{UnknownDeviceFileSuffix}";
                }
            }

            // Set before UpdateNLogConfiguration, which joins directory and file name only when
            // the path is null, so the device folder is kept.
            _logFullPath = Path.Combine(_logDirectory, deviceIdAndOrSuffix, $"{baseFileName}{_logFileExtension}");

            // create the path if it doesn't exist.
            string dir = Path.GetDirectoryName(_logFullPath);
            if (dir != null && !Directory.Exists(dir))
            {
                Directory.CreateDirectory(dir);
            }

            // The first call builds this logger's own file target, async target and rule; later
            // calls only repoint the file target.
            UpdateNLogConfiguration();
        }
    }
}
