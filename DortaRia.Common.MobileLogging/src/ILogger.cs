/*
 * Declares the operations a log destination must implement (identify a user, trace, event, error
 * and configuration error), which the static Log class fans each call out to.
 */
using System;
using System.Collections.Generic;

namespace DortaRia.Common.MobileLogging
{
    public interface ILogger
    {
        void Identify(string user, Dictionary<string, string> additionalInfos);
        void Trace(string msg, string category = null, Exception ex = null);
        void Event(string evtIdentifier, Dictionary<string, string> values = null, string category = null);
        void Error(Exception ex, Dictionary<string, string> values);
        void ConfigError(string message, string category = null, Exception ex = null);
    }
}
