/*
 * Writes each logger call to the debug output with a prefix of local time and a padded category,
 * and flattens dictionaries into key=value pairs. No call stores or sends anything elsewhere.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using DortaRia.Common.MobileLogging;

namespace DortaRia.Droid.Logging
{
    public class DebugLogger : ILogger
    {
        public void Identify(string user, Dictionary<string, string> additionalInfos)
        {
            // Identify passes a null category, so the prefix has ten spaces where a category would
            // be.
            Debug.WriteLine(FormatDateAndCategory(null) + "Identify " + user + " " + ValuesToString(additionalInfos));
        }

        public void Trace(string msg, string category = null, Exception ex = null)
        {
            // When an exception is given, it is written on a new line after the message.
            Debug.WriteLine(FormatDateAndCategory(category) + msg + (ex != null ? "\n" + ex : ""));
        }

        public void Event(string evtIdentifier, Dictionary<string, string> values = null, string category = null)
        {
            Debug.WriteLine(FormatDateAndCategory(category) + evtIdentifier + " " + ValuesToString(values));
        }

        public void Error(Exception ex, Dictionary<string, string> values)
        {
            // Error always uses the fixed category "ERROR", whatever the caller logs under
            // elsewhere.
            Debug.WriteLine(FormatDateAndCategory("ERROR") + ex + " " + ValuesToString(values));
        }

        public void ConfigError(string message, string category = null, Exception ex = null)
        {
            // The caller's category stays in the prefix, and "CONFIGERROR" marks the message text.
            Debug.WriteLine(FormatDateAndCategory(category) + "CONFIGERROR " + message + (ex != null ? "\n" + ex : ""));
        }

        private string FormatDateAndCategory(string category)
        {
            // For example, "14:03:07.1234 " followed by the category left-aligned in 10
            // characters. Longer categories are not cut.
            return $"{DateTime.Now:HH:mm:ss.ffff} {category,-10} ";
        }

        private string ValuesToString(Dictionary<string, string> values)
        {
            // Null gives an empty string, not "[]". For example, {a=1, b=2} gives "[a=1, b=2]".
            if (values == null)
                return string.Empty;
            // Pairs follow the dictionary's enumeration order, and an empty dictionary gives "[]".
            return "[" + string.Join(", ", values.Select(v => v.Key + "=" + v.Value))
                       + "]";
        }
    }
}
