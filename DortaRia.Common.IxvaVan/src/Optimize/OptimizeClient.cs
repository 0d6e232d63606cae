/*
 * Posts a start point, waypoints, end point, route options and departure time to the
 * waypoint-sequence endpoint and returns the parsed OptimizeResponse. Each call runs inside a
 * telemetry operation from ClientBase, gets its request from GetFlurlRequestAsync, and ends by
 * reporting an event whose success flag shows whether any results came back. HTTP and parsing
 * failures are tracked and swallowed, so callers receive null instead of an exception.
 */
using Flurl;
using Flurl.Http;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using DortaRia.Common.IxvaVan.Models;

namespace DortaRia.Common.IxvaVan.Optimize
{
    public class OptimizeClient : ClientBase
    {
        /// <summary>
        /// Addresses the identifier-only constructor uses (the trip optimisation builds its clients that way).
        /// </summary>
        public static string DefaultApiEndPoint { get; set; } = "https://geo-api.example/api";
        public static string DefaultTokenEndPoint { get; set; } = "https://auth.example/oauth2/api1/v1/token";

        /// <summary>
        /// Reads the static default endpoints at construction and passes placeholder credential
        /// strings, so changing DefaultApiEndPoint or DefaultTokenEndPoint affects only clients
        /// built afterwards.
        /// </summary>
        public OptimizeClient(ApplicationInsightsIdentifier applicationInsightsIdentifier) : this(DefaultApiEndPoint, DefaultTokenEndPoint, "YOUR_CLIENT_ID", "YOUR_CLIENT_SECRET", applicationInsightsIdentifier) { }

        public OptimizeClient(string apiEndPoint, string tokenEndpoint, string clientId, string clientSecret, ApplicationInsightsIdentifier applicationInsightsIdentifier) : base(apiEndPoint, tokenEndpoint, clientId, clientSecret, applicationInsightsIdentifier) { }

        public async Task<OptimizeResponse> OptimizeAsync(Point start, List<Point> wayPoints, Point end, RouteCalculationOptions options, DateTime departure)
        {
            // Request
            var parameterString = $"[{start.latitude} {start.longitude}] to [{end.latitude} {end.longitude}]";
            // Declared with using, so it is disposed when the method returns, after TrackEvent has
            // run.
            using var insightsTelemetry = StartTelemetryOperation(nameof(OptimizeAsync), parameterString);

            var request = await GetFlurlRequestAsync("routes/waypointssequence", default);
            var requestObject = new
            {
                options,
                wayPoints,
                start,
                end,
                optimizeFor = "Time",
                departure = departure.ToString("yyyy-MM-ddTHH:mm:ssZ"),
                metricType = ""
            };

            OptimizeResponse response = null;
            try { response = await request.PostJsonAsync(requestObject).ReceiveJson<OptimizeResponse>(); }
            catch (Exception httpException) { TrackException(httpException); }

            // Only the first result feeds the distance and duration metrics; with no results,
            // routeDetails stays null.
            var result = response?.results?.FirstOrDefault();
            Dictionary<string, double> routeDetails = null;
            if (result != null)
            {
                routeDetails = new Dictionary<string, double>
                {
                    { ApplicationInsightsMetrics.ResponseDistance, result.distance },
                    { ApplicationInsightsMetrics.ResponseDuration, result.time },
                };
            }
            TrackEvent(nameof(OptimizeAsync), response?.results?.Any() == true, routeDetails);

            // Return
            return response;
        }
    }
}
