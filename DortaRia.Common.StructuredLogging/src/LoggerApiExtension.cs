using System.Linq;

namespace DortaRia.Common.StructuredLogging
{
    /// <summary>
    /// Collection of extension methods to allow simple use of logging levels implemented in <I>StructuredLogger</I>.
    /// <remarks>
    /// Depending on the nature of extra messaging required (e.g. source class type), different extension methods
    /// can be implemented here allowing for ease of use.
    /// </remarks>
    /// </summary>
    public static class LoggerApiExtension
    {
        /// <summary>
        /// Logs a Debug message.
        /// </summary>
        /// <param name="logger">The logger.</param>
        /// <param name="format">The message to log. Can have positional replacers as defined in <see cref="string.Format(string,object[])"/>. They will be replaced with corresponding string versions of the passed <see cref="args"/></param>
        /// <param name="args">The optional positional arguments corresponding to the positional replacers from <see cref="format"/>.</param>
        public static void Debug(this IStructuredLogger logger, string format, params object[] args)
        {
            // Extension methods take params args, so the call binds to the interface's own string
            // overload and not back to this method.
            logger.Debug(FormatMessage(format, args));
        }

        /// <summary>
        /// Logs a debug message including the source type.
        /// </summary>
        /// <param name="logger">The logger.</param>
        /// <param name="callerType">The type that originated the message.</param>
        /// <param name="format">The message to log. Can have positional replacers as defined in <see cref="string.Format(string,object[])"/>. They will be replaced with corresponding string versions of the passed <see cref="args"/></param>
        /// <param name="args">The optional positional arguments corresponding to the positional replacers from <see cref="format"/>.</param>
        public static void Debug(this IStructuredLogger logger, System.Type callerType, string format, params object[] args)
        {
            // With a Type as second argument this overload wins over the plain format overload, so
            // the type goes into the caller field and not into the message.
            logger.Debug(callerType, FormatMessage(format, args));
        }

        /// <summary>
        /// Logs a Info message.
        /// </summary>
        /// <param name="logger">The logger instance.</param>
        /// <param name="format">The message to log. Can have positional replacers as defined in <see cref="string.Format(string,object[])"/>. They will be replaced with corresponding string versions of the passed <see cref="args"/></param>
        /// <param name="args">The optional positional arguments corresponding to the positional replacers from <see cref="format"/>.</param>
        public static void Info(this IStructuredLogger logger, string format, params object[] args)
        {
            // Args are applied here, before the logger sees the text, so the logger itself never
            // does formatting.
            logger.Info(FormatMessage(format, args));
        }

        /// <summary>
        /// Logs an info message includinng the source type.
        /// </summary>
        /// <param name="logger">The logger.</param>
        /// <param name="callerType">The type that originated the message.</param>
        /// <param name="format">The message to log. Can have positional replacers as defined in <see cref="string.Format(string,object[])"/>. They will be replaced with corresponding string versions of the passed <see cref="args"/></param>
        /// <param name="args">The optional positional arguments corresponding to the positional replacers from <see cref="format"/>.</param>
        public static void Info(this IStructuredLogger logger, System.Type callerType, string format, params object[] args)
        {
            // The message is formatted first, then handed to the logger with the caller type.
            logger.Info(callerType, FormatMessage(format, args));
        }

        /// <summary>
        /// Logs a Warn message.
        /// </summary>
        /// <param name="logger">The logger.</param>
        /// <param name="format">The message to log. Can have positional replacers as defined in <see cref="string.Format(string,object[])"/>. They will be replaced with corresponding string versions of the passed <see cref="args"/></param>
        /// <param name="args">The optional positional arguments corresponding to the positional replacers from <see cref="format"/>.</param>
        public static void Warn(this IStructuredLogger logger, string format, params object[] args)
        {
            // Same as Info: a format error turns into a message text and is never thrown.
            logger.Warn(FormatMessage(format, args));
        }

        /// <summary>
        /// Logs a warn message includinng the source type.
        /// </summary>
        /// <param name="logger">The logger.</param>
        /// <param name="callerType">The type that originated the message.</param>
        /// <param name="format">The message to log. Can have positional replacers as defined in <see cref="string.Format(string,object[])"/>. They will be replaced with corresponding string versions of the passed <see cref="args"/></param>
        /// <param name="args">The optional positional arguments corresponding to the positional replacers from <see cref="format"/>.</param>
        public static void Warn(this IStructuredLogger logger, System.Type callerType, string format, params object[] args)
        {
            // The caller type is passed on as its own argument and is not part of the format args.
            logger.Warn(callerType, FormatMessage(format, args));
        }

        /// <summary>
        /// Logs a Error message.
        /// </summary>
        /// <param name="logger">The logger.</param>
        /// <param name="format">The message to log. Can have positional replacers as defined in <see cref="string.Format(string,object[])"/>. They will be replaced with corresponding string versions of the passed <see cref="args"/></param>
        /// <param name="args">The optional positional arguments corresponding to the positional replacers from <see cref="format"/>.</param>
        public static void Error(this IStructuredLogger logger, string format, params object[] args)
        {
            // An empty args array leaves the format text as it is, so braces in it are logged
            // literally.
            logger.Error(FormatMessage(format, args));
        }

        /// <summary>
        /// Logs an Error message.
        /// </summary>
        /// <param name="logger">The logger.</param>
        /// <param name="callerType">The type that originated the message.</param>
        /// <param name="format">The message to log. Can have positional replacers as defined in <see cref="string.Format(string,object[])"/>. They will be replaced with corresponding string versions of the passed <see cref="args"/></param>
        /// <param name="args">The optional positional arguments corresponding to the positional replacers from <see cref="format"/>.</param>
        public static void Error(this IStructuredLogger logger, System.Type callerType, string format, params object[] args)
        {
            // The caller type fills the first pipe field of the line.
            logger.Error(callerType, FormatMessage(format, args));
        }

        /// <summary>
        /// Logs an Error caused by an Exception.
        /// </summary>
        /// <param name="logger">The logger.</param>
        /// <param name="exception">The exception that caused the error.</param>
        /// <param name="format">The message to log. Can have positional replacers as defined in <see cref="string.Format(string,object[])"/>. They will be replaced with corresponding string versions of the passed <see cref="args"/></param>
        /// <param name="args">The optional positional arguments corresponding to the positional replacers from <see cref="format"/>.</param>
        public static void Error(this IStructuredLogger logger, System.Exception exception, string format, params object[] args)
        {
            // The exception overload is chosen when the second argument is an Exception, so the
            // exception is never taken as a format arg.
            logger.Error(exception, FormatMessage(format, args));
        }

        /// <summary>
        /// Logs an Error caused by an Exception including the source type.
        /// </summary>
        /// <param name="logger">The logger.</param>
        /// <param name="callerType">The type that originated the message.</param>
        /// <param name="exception">The exception that caused the error.</param>
        /// <param name="format">The message to log. Can have positional replacers as defined in <see cref="string.Format(string,object[])"/>. They will be replaced with corresponding string versions of the passed <see cref="args"/></param>
        /// <param name="args">The optional positional arguments corresponding to the positional replacers from <see cref="format"/>.</param>
        public static void Error(this IStructuredLogger logger, System.Type callerType, System.Exception exception, string format, params object[] args)
        {
            // The formatted text becomes the optional message that ExceptionFormatter puts in
            // front of the exception details.
            logger.Error(callerType, exception, FormatMessage(format, args));
        }

        /// <summary>
        /// One-letter level code used by the in-memory logger, matching the FirstCharacter level in
        /// the file layout.
        /// </summary>
        internal static string GetString(this LogLevel level)
        {
            switch (level)
            {
                case LogLevel.Debug:
                    return "D";
                case LogLevel.Warn:
                    return "W";
                case LogLevel.Error:
                    return "E";
                default:
                    // Info and any other value fall back to "I".
                    return "I";
            }
        }

        /// <summary>
        /// Never throws on a bad format: a mismatched placeholder such as "{1}" with one arg gives
        /// a diagnostic message instead.
        /// </summary>
        private static string FormatMessage(string format, params object[] args)
        {
            string message = format;
            // With null or no args the format is not parsed, so "{x}" in plain text passes through
            // as is.
            if (args != null && args.Any())
            {
                try
                {
                    message = string.Format(format, args);
                }
                catch (System.Exception exc)
                {
                    // The text keeps the raw format, the args joined by ", " and the exception, so
                    // the caller's intent is not lost.
                    message = $"An Exception occured at string.Format: " +
                        $"\nThe log message format was: {format}" +
                        $"\n params: {string.Join(", ", args)}" +
                        $"\nException: {exc.ToString()}";
                }
            }
            return message;
        }
    }
}
