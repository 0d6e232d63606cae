/*
 * Wraps calls to a geo service API with token handling and Application Insights telemetry.
 * GetFlurlRequestAsync fetches an OAuth access token with the client credentials, then builds a
 * Flurl request for a method path under the API endpoint. A single telemetry client and property
 * map, made from the identifier plus the API endpoint, serve operations, events and exceptions.
 * Dispose belongs last: it flushes telemetry and disposes the logger unless the caller supplied
 * it.
 */
namespace DortaRia.Common.IxvaVan
{
    using System;
    using System.Collections.Generic;
    using System.Threading;
    using System.Threading.Tasks;

    using Flurl.Http;

    using Microsoft.ApplicationInsights;

    using DortaRia.Common.IxvaVan.Authentication;
    using DortaRia.Common.IxvaVan.SpeedCheck;
    using DortaRia.Common.StructuredLogging;

    using DataContracts = Microsoft.ApplicationInsights.DataContracts;
    using Extensibility = Microsoft.ApplicationInsights.Extensibility;

    public class ClientBase : IDisposable
    {
        public const string TestEndPoint = "https://geo-service-dev.example/api";
        public const string DefaultEndPoint = "https://geo-service-prod.example/api";

        private readonly string _tokenEndPoint;
        private readonly string _clientId;
        private readonly string _clientSecret;

        private readonly string _apiEndPoint;

        private readonly Microsoft.ApplicationInsights.TelemetryClient _telemetryClient;
        private readonly Dictionary<string, string> _telemetryProperties;

        /// <summary>
        /// Marks a logger supplied by the caller, which Dispose then leaves for the caller to
        /// dispose.
        /// </summary>
        private bool _isLoggerSetPublicly = false;
        private IStructuredLogger _logger;
        public IStructuredLogger Logger
        {
            get
            {
                return this._logger;
            }
            set
            {
                this._logger = value;
                this._isLoggerSetPublicly = true;
            }
        }

        public ClientBase(string apiEndPoint, string tokenEndpoint, string clientId, string clientSecret,
                            ApplicationInsightsIdentifier applicationInsightsIdentifier)
        {
            this._tokenEndPoint = tokenEndpoint;
            this._clientId = clientId;
            this._clientSecret = clientSecret;
            this._apiEndPoint = apiEndPoint;
            this._telemetryClient = new Microsoft.ApplicationInsights.TelemetryClient();
            this._telemetryClient.InstrumentationKey = "<INSTRUMENTATION_KEY>";

            // Adding ApiEndpoint cannot collide, since the identifier's map has five other keys.
            this._telemetryProperties = applicationInsightsIdentifier.GetTelemetryProperties();
            this._telemetryProperties.Add("ApiEndpoint", apiEndPoint);

            this._logger = LoggerManager.GetLogger();
        }

        private void SetSecurityProtocol()
        {
            // The |= adds TLS 1.0, 1.1 and 1.2 to the process-wide ServicePointManager setting,
            // keeping protocols already enabled and affecting every connection in the process.
            System.Net.ServicePointManager.SecurityProtocol |= System.Net.SecurityProtocolType.Tls
                                                              | System.Net.SecurityProtocolType.Tls11
                                                              | System.Net.SecurityProtocolType.Tls12;
        }

        private Task<string> GetAccessTokenAsync(CancellationToken cancellationToken)
        {
            // Passes the current Logger, so a logger set after construction also receives token
            // errors.
            return OktaTokenHelper.GetAccessToken(cancellationToken, this._tokenEndPoint, this._clientId, this._clientSecret, this.Logger);
        }

        /// <summary>
        /// A token failure is logged and tracked, not thrown, so a request is still returned with a
        /// null token.
        /// </summary>
        public async Task<IFlurlRequest> GetFlurlRequestAsync(string method, CancellationToken cancellationToken)
        {
            this.SetSecurityProtocol();

            string token = null;
            try
            {
                token = await this.GetAccessTokenAsync(cancellationToken);
            }
            catch (Exception ex)
            {
                this.TrackException(ex);
            }

            // With an endpoint ending in /api and method "positions", the URL is
            // .../api/positions.
            return $"{this._apiEndPoint}/{method}"
                    .WithOAuthBearerToken(token)
                    .WithHeader("application-name", "fleetwatch");
        }

        /// <summary>
        /// The caller owns the returned holder; disposing it ends the operation and sends its
        /// request telemetry with the parameters and shared properties.
        /// </summary>
        public Extensibility.IOperationHolder<DataContracts.RequestTelemetry> StartTelemetryOperation(string operationName, string parameterString)
        {
            var operation = this._telemetryClient.StartOperation<DataContracts.RequestTelemetry>(operationName);
            operation.Telemetry.Properties.Add("Paramaters", parameterString);

            foreach (KeyValuePair<string, string> pair in _telemetryProperties)
            {
                operation.Telemetry.Properties.Add(pair);
            }

            return operation;
        }

        public void TrackEvent(string eventName, bool success, Dictionary<string, double> metrics = null)
        {
            // For example, TrackEvent("Lookup", false) sends an event named "Lookup [failed]".
            string successText = (success) ? "success" : "failed";
            this.TrackEvent(eventName + " [" + successText + "]", metrics);
        }

        public void TrackEvent(string eventName, Dictionary<string, double> metrics = null)
        {
            this._telemetryClient.TrackEvent(eventName, this._telemetryProperties, metrics);
        }

        public void TrackException(Exception ex)
        {
            this.Logger?.Error(this.GetType(), ex, null);
            this._telemetryClient.TrackException(ex, this._telemetryProperties, null);
        }

        public void Dispose()
        {
            if (!this._isLoggerSetPublicly)
            {
                this.Logger.Dispose();
            }

            // Sends buffered telemetry before the client is dropped, so recent items are not left
            // unsent.
            this._telemetryClient.Flush();
        }
    }
}
