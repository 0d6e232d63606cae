using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;

namespace DortaRia.Common.MobileLogging
{
    /// <summary>
    /// Stores tagged values in Exception.Data under a shared prefix so the logging front end can
    /// find them again and add them to log entries.
    /// </summary>
    public static class ExceptionExtensions
    {
        private const string KeyPrefix = "DortaRia.";
        private const string DateTimeFormat = "yyyy-MM-dd HH:mm:ss";

        public static void SetValue(this Exception ex, string key, object value)
        {
            // Invariant culture throughout, a DateTime with a fixed pattern; a null value becomes
            // an empty string.
            var valueString = value is DateTime dt
                ? dt.ToString(DateTimeFormat, CultureInfo.InvariantCulture)
                : string.Format(CultureInfo.InvariantCulture, "{0}", value);
            ex.Data[KeyPrefix + key] = valueString;
        }
        public static Dictionary<string, string> GetExceptionValues(this Exception ex, string newKeyPrefix = null)
        {
            // Returns null rather than an empty dictionary when there is no exception or no
            // prefixed key, so callers can tell "nothing to add" apart cheaply.
            if (ex == null) return null;

            Dictionary<string, string> dict = null;
            foreach (DictionaryEntry pair in ex.Data)
            {
                var key = pair.Key as string;
                if (key != null && key.StartsWith(KeyPrefix, StringComparison.Ordinal))
                {
                    if (dict == null)
                    {
                        dict = new Dictionary<string, string>();
                    }
                    // Keys are stored with the prefix stripped and newKeyPrefix put in front, e.g.
                    // "DortaRia.Order" with "Ex." becomes "Ex.Order".
                    dict[newKeyPrefix + key.Substring(KeyPrefix.Length)] = pair.Value?.ToString();
                }
            }
            return dict;
        }
    }
}
