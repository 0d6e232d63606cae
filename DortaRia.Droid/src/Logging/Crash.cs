/*
 * Holds an exception as plain strings (message, stack trace, type name, assembly name and source),
 * and GetException can later rebuild an exception object from them by reflection.
 */
using System;
using System.Reflection;

namespace DortaRia.Droid.Logging
{
    public class Crash
    {
        public Crash()
        {
            // Only Message and ExceptionType start empty; StackTrace, ExceptionAssembly and Source
            // stay null.
            Message = string.Empty;
            ExceptionType = string.Empty;
        }

        public Crash(Exception exception)
        {
            Type exceptionType = exception.GetType();

            Message = exception.Message;
            StackTrace = exception.StackTrace;
            ExceptionType = exceptionType.ToString();
            ExceptionAssembly = exceptionType.Assembly.FullName;
            Source = exception.Source;
        }

        public string Message { get; init; }
        public string StackTrace { get; init; }
        public string ExceptionType { get; init; }
        public string ExceptionAssembly { get; init; }
        public string Source { get; init; }

        public Exception GetException()
        {
            // The rebuilt exception gets Message and Source back but not the stack trace, which
            // stays only in this object; any failure in loading or creating the type returns null.
            try
            {
                var exceptionType = Assembly.Load(ExceptionAssembly).GetType(ExceptionType);

                Exception exception;
                try
                {
                    exception = Activator.CreateInstance(exceptionType, Message) as Exception;
                }
                catch (MissingMethodException)
                {
                    // Fallback for types with no constructor taking a string; the recreated
                    // exception then carries its default message instead of Message.
                    exception = Activator.CreateInstance(exceptionType) as Exception;
                }

                if (exception != null)
                {
                    exception.Source = Source;
                }

                return exception;
            }

            catch (Exception)
            {
                return null;
            }
        }
    }
}
