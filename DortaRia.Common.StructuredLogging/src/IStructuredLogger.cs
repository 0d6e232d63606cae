/*
 * Declares the logging contract all loggers here share: four levels, each with and without a
 * caller type, plus exception overloads for errors; TenantName and SessionID are carried into
 * message fields.
 */
using System;

namespace DortaRia.Common.StructuredLogging
{
    /// <summary>
    /// Ordered from least to most severe; GetString prints each as its first letter.
    /// </summary>
    internal enum LogLevel
    {
        Debug = 0,
        Info = 1,
        Warn = 2,
        Error = 3
    }

    public interface IStructuredLogger : IDisposable
    {
        string TenantName { get; set; }
        string SessionID { get; set; }

        void Debug(System.Type callerType, string message);

        void Debug(string message);

        void Info(System.Type callerType, string message);

        void Info(string message);

        void Warn(System.Type callerType, string message);
        void Warn(string message);

        void Error(System.Type callerType, string message);
        void Error(string message);

        void Error(System.Type callerType, Exception exception, string message = null);
        void Error(Exception exception, string message = null);
    }
}
