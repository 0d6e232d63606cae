/*
 * Extension methods that read view parameters from an IWorkContext. One overload set serves the
 * ViewParameters dictionary and a parallel set serves ViewParametersNotSerialized, chosen by the
 * key's enum type. The variants differ only in how a missing key is handled: they throw, return a
 * default, report false, or read and remove the entry.
 */
using System;

namespace DortaRia.Core.ViewContracts
{
    public static class ViewParameterHelpers
    {
        public static T GetViewParameter<T>(this IWorkContext wc, ViewParameter param)
        {
            if (wc.ViewParameters.TryGetValue(param, out object result))
                return (T)result;

            throw new Exception(param + " view parameter not found!");
        }

        public static T GetViewParameterOrDefault<T>(this IWorkContext wc, ViewParameter param)
        {
            return wc.ViewParameters.TryGetValue(param, out object val) ? (T)val : default(T);
        }
        public static bool TryGetViewParameter<T>(this IWorkContext wc, ViewParameter param, ref T value)
        {
            if (wc.ViewParameters.TryGetValue(param, out object result))
            {
                // On a miss the caller's value is left untouched, so it can be preset as a
                // fallback.
                value = (T)result;
                return true;
            }

            return false;
        }

        public static bool HasViewParameter(this IWorkContext wc, ViewParameter param)
        {
            return wc.ViewParameters.ContainsKey(param);
        }

        public static T TakeViewParameterOrDefault<T>(this IWorkContext wc, ViewParameter param, T defaultValue = default)
        {
            if (wc.ViewParameters.TryGetValue(param, out object value))
            {
                // The entry is removed, so a second Take for the same key returns defaultValue;
                // this suits one-shot parameters.
                wc.ViewParameters.Remove(param);
                return (T)value;
            }

            return defaultValue;
        }

        public static T GetViewParameter<T>(this IWorkContext wc, ViewParameterNotSerialized param)
        {
            if (wc.ViewParametersNotSerialized.TryGetValue(param, out object result))
                return (T)result;

            throw new Exception(param + " view parameter (not Serialized) not found!");
        }

        public static T GetViewParameterOrDefault<T>(this IWorkContext wc, ViewParameterNotSerialized param)
        {
            return wc.ViewParametersNotSerialized.TryGetValue(param, out object val) ? (T)val : default(T);
        }

        /// <summary>
        /// Unlike the serialized overload, this one takes no custom default, so a miss gives
        /// default(T).
        /// </summary>
        public static T TakeViewParameterOrDefault<T>(this IWorkContext wc, ViewParameterNotSerialized param)
        {
            if (wc.ViewParametersNotSerialized.TryGetValue(param, out object value))
            {
                wc.ViewParametersNotSerialized.Remove(param);
                return (T)value;
            }

            return default(T);
        }

        public static bool TryGetViewParameter<T>(this IWorkContext wc, ViewParameterNotSerialized param, ref T value)
        {
            if (wc.ViewParametersNotSerialized.TryGetValue(param, out object result))
            {
                value = (T)result;
                return true;
            }

            return false;
        }
    }
}
