/*
 * Fans each logging call out to every registered ILogger, using the list of loggers as the lock
 * object around each pass. It remembers the last identified user and replays it to loggers
 * registered later. Error calls without an exception throw and catch a private exception whose
 * stack trace comes from the delegate passed to Init, so Init should run first or that trace is
 * null. Values attached to exceptions with SetValue are merged into error values under an "Ex."
 * prefix, or appended as text to trace and configuration messages.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Runtime.CompilerServices;

namespace DortaRia.Common.MobileLogging
{
    public static class Log
    {
        /// <summary>
        /// Also serves as the lock object; every method that reads or changes the list locks on it
        /// first.
        /// </summary>
        private static readonly List<ILogger> Loggers = new List<ILogger>();

        /// <summary>
        /// Kept so RegisterLogger can identify late-registered loggers; Identify writes this and
        /// the next field outside the lock.
        /// </summary>
        private static string _currentUser;
        private static Dictionary<string, string> _currentAdditionalInfos;
        /// <summary>
        /// Null until Init is called, and then StackTraceException reports a null StackTrace.
        /// </summary>
        private static Func<string> _getStackTrace;

        public static void Init(Func<string> getStackTrace)
        {
            _getStackTrace = getStackTrace;
        }

        /// <summary>
        /// Stands in for a missing exception so that error loggers always receive one; it overrides
        /// StackTrace with the injected text instead of the trace the runtime records between throw
        /// and catch.
        /// </summary>
        private class StackTraceException : Exception
        {
            public override string StackTrace { get; }

            public StackTraceException(string msg) : base(msg)
            {
                StackTrace = _getStackTrace?.Invoke();
            }

            public override string ToString()
            {
                return $"{Message}{Environment.NewLine}{StackTrace}";
            }
        }

        public static void ClearLoggers()
        {
            lock (Loggers)
            {
                Loggers.Clear();
            }
        }

        public static void RegisterLogger(ILogger logger)
        {
            lock (Loggers)
            {
                // At most one logger per concrete type, so registering a second instance of a type
                // replaces the first.
                Loggers.RemoveAll(l => l.GetType() == logger.GetType());
                Loggers.Add(logger);

                // Catches a new logger up on the current user; this is skipped when no user, or an
                // empty one, has been identified.
                if (!String.IsNullOrEmpty(_currentUser))
                {
                    logger.Identify(_currentUser, _currentAdditionalInfos);
                }
            }
        }
        public static void UnregisterLogger(ILogger logger)
        {
            lock (Loggers)
            {
                // Removes by equality, not by type, so an instance that was replaced earlier is
                // simply not found.
                Loggers.Remove(logger);
            }
        }
        public static void Identify(string user, Dictionary<string, string> additionalInfos)
        {
            _currentUser = user;
            _currentAdditionalInfos = additionalInfos;

            lock (Loggers)
            {
                foreach (var logger in Loggers)
                {
                    logger.Identify(user, additionalInfos);
                }
            }
        }
        public static void Trace(string msg, string category = null, Exception ex = null)
        {
            // Exception values are appended once, before the loop, so every logger gets the same
            // text.
            msg = GetMessageWithValues(msg, ex);

            lock (Loggers)
            {
                foreach (var logger in Loggers)
                {
                    logger.Trace(msg, category, ex);
                }
            }
        }
        public static void Trace(Exception ex, string msg, string category = null)
        {
            Trace(msg, category, ex);
        }
        public static void Trace(string msg, Dictionary<string, string> values, string category = null)
        {
            if (values != null)
            {
                // With values {Id=5, Count=2}, "Saved" becomes "Saved [Id=5, Count=2]", in
                // dictionary enumeration order.
                msg = $"{msg} [{GetDictionaryEntriesAsString(values)}]";
            }

            Trace(msg, category, null);
        }
        public static void CommunicationError(string msg, string category, Exception ex = null)
        {
            Trace($"ComError: {msg}", category, ex);
        }

        public static void Event(string evtIdentifier, string key, string value, string category = null)
        {
            Event(evtIdentifier, new Dictionary<string, string> { { key, value } }, category);
        }
        public static void Event(string evtIdentifier, Dictionary<string, string> values = null, string category = null)
        {
            lock (Loggers)
            {
                foreach (var logger in Loggers)
                {
                    logger.Event(evtIdentifier, values, category);
                }
            }
        }

        public static void Error(Exception ex, Dictionary<string, string> values)
        {
            string msg = null;
            // With a null ex, this creates a StackTraceException with a null message and leaves
            // msg unused.
            EnsureThatExceptionWithStackTraceExists(ref ex, ref msg);

            var valuesIncludingExceptionValues = GetValuesIncludingExceptionValues(values, ex);

            lock (Loggers)
            {
                foreach (var logger in Loggers)
                {
                    logger.Error(ex, valuesIncludingExceptionValues);
                }
            }
        }

        private static Dictionary<string, string> GetValuesIncludingExceptionValues(Dictionary<string, string> values, Exception ex)
        {
            // An exception value stored as "DortaRia.Id" arrives here as "Ex.Id".
            var exceptionValues = ex.GetExceptionValues("Ex.");
            if (exceptionValues == null)
            {
                return values;
            }
            if (values == null)
            {
                return exceptionValues;
            }

            // Caller values overwrite exception values on equal keys, so a caller "Ex.Id"=2 beats
            // an exception "Ex.Id"=1; the caller's dictionary itself is not changed.
            foreach (var kvp in values)
            {
                exceptionValues[kvp.Key] = kvp.Value;
            }

            return exceptionValues;
        }

        public static void Error(Exception ex, string key, string value)
        {
            Error(ex, new Dictionary<string, string> { { key, value } });
        }
        public static void Error(Exception ex, string message = null)
        {
            // With a null ex, the message becomes the new exception's Message and is cleared, so
            // it is not sent again as "Info"; otherwise it goes out as the "Info" value.
            EnsureThatExceptionWithStackTraceExists(ref ex, ref message);

            Error(ex, message != null ? new Dictionary<string, string> { { "Info", message } } : null);
        }
        public static void Error(string message)
        {
            Error(null, message);
        }
        public static void ErrorSwitchIncomplete(object switchValue, object caller, [CallerMemberName] string callerMemberName = null)
        {
            // For switchValue Color.Red, reported from Draw in an instance of Canvas, this gives
            // "Switch incomplete: value=Color.Red, method=Canvas.Draw".
            Error($"Switch incomplete: value={GetSwitchValueString(switchValue)}, method={caller.GetType().Name}.{callerMemberName}");
        }
        public static void ErrorSwitchIncomplete(object switchValue, Type callerType, [CallerMemberName] string callerMemberName = null)
        {
            Error($"Switch incomplete: value={GetSwitchValueString(switchValue)}, method={callerType.Name}.{callerMemberName}");
        }
        private static string GetSwitchValueString(object switchValue)
        {
            return switchValue != null ? $"{switchValue.GetType().Name}.{switchValue}" : "null";
        }
        /// <summary>
        /// A failed assertion is only logged as an error; nothing is thrown, and the caller carries
        /// on.
        /// </summary>
        public static void Assert(bool condition, string message)
        {
            if (!condition)
            {
                Error(message);
            }
        }
        public static void ConfigError(string message, string category = null, Exception ex = null)
        {
            // Same message enrichment as Trace, applied before the loop.
            message = GetMessageWithValues(message, ex);

            lock (Loggers)
            {
                foreach (var logger in Loggers)
                {
                    logger.ConfigError(message, category, ex);
                }
            }
        }
        public static void ConfigAssert(bool condition, string message, string category = null)
        {
            if (!condition)
            {
                ConfigError(message, category);
            }
        }

        /// <summary>
        /// Calls to this method, including evaluation of their arguments, are dropped from builds
        /// compiled without the DEBUG symbol.
        /// </summary>
        [Conditional("DEBUG")]
        public static void DebugError(string message)
        {
            Error(message);
        }
        [Conditional("DEBUG")]
        public static void DebugAssert(bool condition, string message)
        {
            Assert(condition, message);
        }


        /// <summary>
        /// Only acts when ex is null; the throw and catch turn the new exception into a thrown one,
        /// and message is cleared because it now lives in Message.
        /// </summary>
        private static void EnsureThatExceptionWithStackTraceExists(ref Exception ex, ref string message)
        {
            if (ex == null)
            {
                try
                {
                    throw new StackTraceException(message);
                }
                catch (Exception e)
                {
                    ex = e;
                }

                message = null;
            }
        }

        [Conditional("DEBUG")]
        private static void WriteToDebugOutput(string msg, Exception ex = null)
        {
        }
        [Conditional("DEBUG")]
        private static void WriteToDebugOutput(string msg, Dictionary<string, string> values)
        {
        }
        [Conditional("DEBUG")]
        private static void WriteToDebugOutput(Exception ex, Dictionary<string, string> values)
        {
        }

        /// <summary>
        /// With ex holding "DortaRia.Id"="7", "Failed" becomes "Failed Id=7"; a null or empty msg
        /// yields just "Id=7", and with no values msg is returned unchanged.
        /// </summary>
        public static string GetMessageWithValues(string msg, Exception ex)
        {
            var exValues = GetExceptionValuesAsString(ex);
            if (exValues != null)
            {
                msg = !string.IsNullOrEmpty(msg) ? $"{msg} {exValues}" : exValues;
            }
            return msg;
        }
        private static string GetExceptionValuesAsString(Exception ex)
        {
            // Keys keep no prefix here, unlike the "Ex." keys that Error uses.
            return GetDictionaryEntriesAsString(ex.GetExceptionValues());
        }
        private static string GetDictionaryEntriesAsString(Dictionary<string, string> values)
        {
            if (values == null) return null;

            return string.Join(", ", values.Select(v => $"{v.Key}={v.Value}"));
        }
    }
}
