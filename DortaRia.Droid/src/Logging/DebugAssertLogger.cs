/*
 * Implements the logger contract, but only Error and ConfigError do any work. Error flattens its
 * values into one string, and both methods hand their text and exception to CallDebugAssert.
 * Identify, Trace and Event are empty.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using DortaRia.Common.MobileLogging;

namespace DortaRia.Droid.Logging
{
    public class DebugAssertLogger : ILogger
    {
        public void Identify(string user, Dictionary<string, string> additionalInfos)
        {
        }

        public void Trace(string msg, string category = null, Exception ex = null)
        {
        }

        public void Event(string evtIdentifier, Dictionary<string, string> values = null, string category = null)
        {
        }

        public void Error(Exception ex, Dictionary<string, string> values)
        {
            // Example: {a=1, b=2} gives "a=1, b=2"; null values give an empty string.
            var strValues = values != null ? string.Join(", ", values.Select(v => v.Key + "=" + v.Value)) : string.Empty;
            CallDebugAssert(ex, strValues);
        }

        public void ConfigError(string message, string category = null, Exception ex = null)
        {
            CallDebugAssert(ex, message);
        }

        private void CallDebugAssert(Exception ex, string message)
        {
            if (message == null)
                message = "";
            else if (ex != null)
                message += "\n";

            if (ex != null)
                message += "Exception: " + ex;
        }
    }
}
