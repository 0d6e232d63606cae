/*
 * Sends log calls to Application Insights through a single provider, which is built from a fixed
 * connection string and initialized in the constructor. Identify sets the user account id and then
 * logs an "Identify" event. ConfigError packs its message and any exception text into a
 * "CONFIGERROR" event. Event adds a category entry when one is given, and for "ShowView" events it
 * also records a page view.
 */
using System;
using System.Collections.Generic;
using DortaRia.Common.MobileLogging;

namespace DortaRia.Droid.Logging
{
    public class AppInsightsLogger : ILogger
    {
        private const string AppInsightsConnStr = "InstrumentationKey=<INSTRUMENTATION_KEY>;IngestionEndpoint=https://westeurope-5.in.applicationinsights.azure.com/;LiveEndpoint=https://westeurope.livediagnostics.monitor.azure.com/;ApplicationId=<APPLICATION_ID>";
        private readonly ApplicationInsightsProvider _appInsights = new ApplicationInsightsProvider(connectionString: AppInsightsConnStr);

        public AppInsightsLogger()
        {
            _appInsights.Initialize();
        }

        public void Identify(string user, Dictionary<string, string> additionalInfos)
        {
            _appInsights.UpdateUserAccountId(user);
            Event("Identify", additionalInfos, null);
        }

        public void Trace(string msg, string category = null, Exception ex = null)
        {
        }

        public void Event(string evtIdentifier, Dictionary<string, string> values = null, string category = null)
        {
            // Passed by ref because AddCategory may swap values for a new dictionary; with a null
            // category, values stays as passed, possibly null.
            AddCategory(ref values, category);

            _appInsights.TrackEventAsync(evtIdentifier, values);

            // Example: ViewModelType "OrderListViewModel" becomes page name "OrderList"; Replace
            // removes every occurrence, not only a suffix.
            if (evtIdentifier == "ShowView" && values != null && values.TryGetValue("ViewModelType", out var pageType))
            {
                pageType = pageType.Replace("ViewModel", "");
                _appInsights.TrackPageViewAsync(pageType);
            }
        }

        public void Error(Exception ex, Dictionary<string, string> values)
        {
            _appInsights.TrackErrorAsync(ex, values).ConfigureAwait(false);
        }

        public void ConfigError(string message, string category = null, Exception ex = null)
        {
            var vals = new Dictionary<string, string> { { "Info", message } };
            if (ex != null)
                vals.Add("Exception", ex.Message);

            Event("CONFIGERROR", vals, category);
        }

        private static void AddCategory(ref Dictionary<string, string> values, string category)
        {
            if (category == null)
                return;

            // Copies before writing, so the caller's dictionary is left unchanged; an existing
            // "Category" key in the copy is overwritten.
            values = values == null ? new Dictionary<string, string>() : new Dictionary<string, string>(values);
            values["Category"] = category;
        }
    }
}
