using System;
using System.Text;
using System.Linq;
using System.Diagnostics;
using System.Collections;
using System.Collections.Generic;

namespace DortaRia.Common.StructuredLogging
{
    public static class ExceptionFormatter
    {
        /// <summary>
        /// Format exception with current stack trace.
        /// </summary>
        /// <param name="exception"></param>
        /// <param name="optionalMessage"></param>
        /// <returns>Formatted Exception in string form.</returns>
        public static string Format(Exception exception, string optionalMessage = null)
        {
            try
            {
                // A null exception still returns text and does not throw.
                if (exception == null)
                {
                    return $"NULL exception." + (optionalMessage != null ? $" Message=\"{optionalMessage}\"" : string.Empty);
                }

                var buffer = new StringBuilder();

                buffer.Append($"{optionalMessage ?? $"Exception encountered"}: ");

                AppendException(buffer, exception);

                buffer.Append(", StackTrace=\"");
                // Uses the exception's own trace with file info, so line numbers need symbols;
                // without them they show as 0.
                var stackFrames = (new StackTrace(exception, true))?.GetFrames();
                if (stackFrames == null)
                {
                    buffer.Append("NULL");
                }
                else if (stackFrames.Length == 0)
                {
                    buffer.Append("EMTPY");
                }
                else
                {
                    foreach (var stackFrame in stackFrames)
                    {
                        var method = stackFrame.GetMethod();
                        var name = method.Name;
                        var type = method.ReflectedType?.FullName ?? "[undefined]";
                        var line = stackFrame.GetFileLineNumber().ToString();
                        buffer.Append($"{type}.{name}():line {line} | ");
                    }
                    // Removes the last " | " separator, three characters.
                    buffer.TrimLastChars(3); // remove last " | "
                }
                buffer.Append("\"");

                // Newlines are replaced so the whole record fits on one log line.
                return buffer.ToString().Replace(Environment.NewLine, " "); // Eliminatie new lines.
            }
            catch (Exception ex)
            {
                // Any failure while formatting returns text instead of throwing into the logging
                // call.
                return $"Failed to format exception. {ex.ToString().Replace(Environment.NewLine, " ")} - Original Exception: {exception?.ToString().Replace(Environment.NewLine, " ")}";
            }
        }

        private static StringBuilder AppendException(this StringBuilder exBuilder, Exception exception)
        {
            if (exception == null) { return exBuilder; }
            exBuilder.Append($"{exception.GetType().FullName}(\"{exception.Message ?? "NULL"}\"");

            //ExceptionType("Message", Data={<"Key", "Value">[,<"Key", "Value">]*}[, InnerException=ExceptionType("Message")
            //ExceptionType("Message", Data={<"Key", "Value">[,<"Key", "Value">]*}[, InnerExceptions={ExceptionType("Message")[,
            //ExceptionType("Message")]*}]
            if (exception.Data != null && exception.Data.Count > 0)
            {
                exBuilder.Append(", Data={");
                foreach (DictionaryEntry item in exception.Data)
                {
                    string key = "Unknown";
                    // A null or empty key is written as "Unknown".
                    if (item.Key != null && item.Key.ToString().Length > 0)
                    {
                        key = item.Key.ToString();
                    }
                    string val = "NULL";
                    if (item.Value != null)
                    {
                        val = item.Value.ToString();
                    }
                    exBuilder.Append($"<\"{key}\",\"{val}\">,");
                }
                // Drops the last comma after the final entry.
                exBuilder.TrimLastChars(1).Append("}");
            }

            // An AggregateException lists all its inner exceptions, not just the first.
            if (exception is AggregateException exceptionList)
            {
                exBuilder.Append(", InnerExceptions={");
                foreach (var ex in exceptionList.InnerExceptions)
                {
                    exBuilder.AppendException(ex).Append(", ");
                }
                // Removes the last ", ", and works even when the list is empty.
                exBuilder.TrimLastChars(2).Append("}");
            }
            else if (exception.InnerException != null)
            {
                exBuilder.Append(", Inner=");
                exBuilder.AppendException(exception.InnerException);
            }
            exBuilder.Append(")");
            return exBuilder;
        }

        /// <summary>
        /// Trim the indicated number of character (if available) from the end of the text in the string builder.
        /// </summary>
        /// <param name="sb">string builder to modify. Unmodified if this is source string builder was null.</param>
        /// <param name="numChars">number of characters to remove. Unmodified if this is less than 1 or great than then length of the string builder.</param>
        /// <returns>source string builder to modify chaining purposes. Returns null if source string builder was null.</returns>
        private static StringBuilder TrimLastChars(this StringBuilder sb, int numChars)
        {
            // Counts below 1 or larger than the length leave the builder as it is.
            if (sb == null || numChars < 1 || numChars > sb.Length) { return sb; }
            return sb.Remove(sb.Length - numChars, numChars);
        }
    }
}
