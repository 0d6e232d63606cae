using System;

namespace DortaRia.Common.StructuredLogging
{
    /// <summary>
    /// A log message kept until the device id of a device logger is known.
    /// </summary>
    internal class LogDetail
    {
        /// <summary>
        /// Used to choose which base write method is called on replay.
        /// </summary>
        public LogLevel Level { get; set; }

        public string Message { get; set; }

        public Type CallerType { get; set; }

        public Exception LogException { get; set; }
    }
}
