namespace DortaRia.Common.StructuredLogging
{
    /// <summary>
    /// Set LogPath, or both LogDirectory and LogFileName, before logging; until then the logger has
    /// no rule and writes nothing.
    /// </summary>
    public interface IConfigurableStructuredLogger : IStructuredLogger
    {
        /// <summary>
        /// Gets or sets the device log file path that contains directory and file name.
        /// </summary>
        /// <value>The device log file path that contains directory and file name.</value>
        string LogPath { get; set; }
        /// <summary>
        /// Gets or sets the device log file directory path.
        /// </summary>
        /// <value>The device log file directory path.</value>
        string LogDirectory { get; set; }
        /// <summary>
        /// Gets or sets the device log file name.
        /// </summary>
        /// <value>The device log file name.</value>
        string LogFileName { get; set; }
    }

    /// <summary>
    /// The device id decides the file's subfolder; set the path first, because a DeviceId set
    /// before it is ignored.
    /// </summary>
    public interface IDeviceStructuredLogger : IConfigurableStructuredLogger
    {
        /// <summary>
        /// Gets or sets the device id. This value is added to the log path if set.
        /// </summary>
        int DeviceId { get; set; }

        /// <summary>
        /// Gets or sets the filename suffix for a log that's writing logs for an unknown device.
        /// </summary>
        /// <value>The filename suffix for a log that's writing logs for an unknown device.</value>
        string UnknownDeviceFileSuffix { get; set; }

    }
}
