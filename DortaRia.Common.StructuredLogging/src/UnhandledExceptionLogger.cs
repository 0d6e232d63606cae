/*
 * Handles unhandled exceptions in the current AppDomain by writing one error to
 * unhandled-exception.log in the application's base directory.
 */
using System;
using System.IO;

namespace DortaRia.Common.StructuredLogging
{
    internal class UnhandledExceptionLogger
    {
        private const string BASE_MESSAGE = "Application encountered an unhandled exception";

        internal static void LogUnhandledException(object sender, UnhandledExceptionEventArgs args)
        {
            // Each event creates a new logger with its own unique name, targets and rule.
            IConfigurableStructuredLogger unhandledLogger = LoggerManager.GetConfigurableLogger();
            unhandledLogger.LogPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, $"unhandled-exception.log");

            // Unlikely to be the case, but we'll handle it anyways...
            if (args.ExceptionObject == null)
            {
                unhandledLogger.Error("Application encountered an unhandled exception - no details available");
                return;
            }

            // Check for Exception derived types, but just log anything we find...
            var exceptionObject = args.ExceptionObject as Exception;
            if(exceptionObject == null)
            {
                // Objects not derived from Exception are logged by their type and ToString text.
                unhandledLogger.Error($"{BASE_MESSAGE} - Type: {args.ExceptionObject.GetType()}, Data: {args.ExceptionObject}");
            }
            else
            {
                unhandledLogger.Error(exceptionObject, BASE_MESSAGE);
            }
        }
    }
}
