using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Microsoft.ApplicationInsights;
using Microsoft.ApplicationInsights.Extensibility;

namespace DortaRia.Droid.Logging
{
    /// <summary>
    /// Sends events, page views and errors to Application Insights under the given connection
    /// string. Initialize must run before the first call.
    /// </summary>
    public class ApplicationInsightsProvider
    {
        private readonly string _connectionString;
        private TelemetryClient _client;

        public ApplicationInsightsProvider(string connectionString)
        {
            _connectionString = connectionString;
        }

        public void Initialize()
        {
            var configuration = TelemetryConfiguration.CreateDefault();
            configuration.ConnectionString = _connectionString;
            _client = new TelemetryClient(configuration);
            _client.Context.Device.OperatingSystem = Environment.OSVersion.ToString();
        }

        /// <summary>Events after this carry the user as their authenticated account.</summary>
        public void UpdateUserAccountId(string user)
        {
            _client.Context.User.AuthenticatedUserId = user;
            _client.Context.User.AccountId = user;
        }

        public Task TrackEventAsync(string name, Dictionary<string, string> values)
        {
            return Task.Run(() => _client.TrackEvent(name, values));
        }

        public Task TrackPageViewAsync(string page)
        {
            return Task.Run(() => _client.TrackPageView(page));
        }

        public Task TrackErrorAsync(Exception exception, Dictionary<string, string> values)
        {
            return Task.Run(() => _client.TrackException(exception, values));
        }
    }
}
