/*
 * Requests a route from a routing service and records telemetry about the result. The point
 * overload builds an ordered waypoint list and passes it to the list overload. The list overload
 * chooses the endpoint and request body from the hazmat options and posts the body as JSON. Any
 * exception during the post is passed to TrackException and gives a null result instead of being
 * thrown. The telemetry event counts as a success only when the response holds at least one route.
 */
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Flurl.Http;
using Microsoft.ApplicationInsights.Extensibility;
using DortaRia.Common.IxvaVan.Models;

namespace DortaRia.Common.IxvaVan.Routing
{
    public class RoutingClient : ClientBase
    {
        /// <summary>
        /// Addresses the identifier-only constructor uses (the trip optimisation builds its clients that way).
        /// </summary>
        public static string DefaultApiEndPoint { get; set; } = "https://geo-api.example/api";
        public static string DefaultTokenEndPoint { get; set; } = "https://auth.example/oauth2/v1/token";

        /// <summary>
        /// The static default endpoints are read when this constructor runs, so changing them only
        /// affects clients built afterwards.
        /// </summary>
        public RoutingClient(ApplicationInsightsIdentifier applicationInsightsIdentifier) :
            this(DefaultApiEndPoint, DefaultTokenEndPoint, "YOUR_CLIENT_ID", "YOUR_CLIENT_SECRET", applicationInsightsIdentifier)
        {
        }

        public RoutingClient(string apiEndPoint, string tokenEndpoint, string clientId, string clientSecret, ApplicationInsightsIdentifier applicationInsightsIdentifier) :
            base(apiEndPoint, tokenEndpoint, clientId, clientSecret, applicationInsightsIdentifier)
        {
        }

        /// <summary>
        /// The waypoint order is from, then the via points in the order given, then to. An
        /// explicitly null params array is allowed and simply adds no via points.
        /// </summary>
        public Task<RouteResponse> GetRouteAsync(Point from, Point to, RouteCalculationOptions options, params Point[] viaPoints)
        {
            var wayPoints = new List<Point>();
            wayPoints.Add(from);
            if (viaPoints != null)
            {
                wayPoints.AddRange(viaPoints);
            }
            wayPoints.Add(to);
            return GetRouteAsync(wayPoints, options);
        }

        /// <summary>
        /// wayPoints must not be empty, because First() and Last() throw on an empty list. options
        /// must also not be null.
        /// </summary>
        public async Task<RouteResponse> GetRouteAsync(List<Point> wayPoints, RouteCalculationOptions options)
        {
            var trackRequest = $"[{wayPoints.First().latitude} {wayPoints.First().longitude}] to [{wayPoints.Last().latitude} {wayPoints.Last().longitude}]";
            this.Logger?.Info(this.GetType(), $"RoutingClient.GetRouteAsync: {trackRequest}");

            using (var telemetry = StartTelemetryOperation(nameof(GetRouteAsync), trackRequest))
            {
                string calcRoute = string.Empty;
                object request;
                // With hazmat options, the options and waypoints go together in the body.
                // Otherwise the options go in the query string and the body is the bare waypoint
                // list.
                if (options.HasHazmatOptions)
                {
                    calcRoute = "/hazmat/nospeed";
                    request = new
                    {
                        options = options,
                        waypoints = wayPoints
                    };
                }
                else
                {
                    // Booleans format as "True" or "False", so the query reads, for example,
                    // "/?trafficConsidered=True&isOptimized=False&vehicleType=...".
                    calcRoute = $"/?trafficConsidered={options.TrafficConsidered}&isOptimized={options.IsOptimized}&vehicleType={options.VehicleType}";
                    request = wayPoints;
                }

                // The default token can never be cancelled, so the request runs until it completes
                // or fails.
                var cancelToken = default(CancellationToken);
                var url = $"routes{calcRoute}";
                this.Logger?.Info(this.GetType(), $"RoutingClient.GetRouteAsync: Getting IFlurlRequest for {url}");
                var flurlRequest = await GetFlurlRequestAsync(url, cancelToken);

                RouteResponse result = null;
                // A failure is swallowed here: result stays null, and callers must check for null
                // rather than catch.
                try
                {
                    this.Logger?.Info(this.GetType(), $"RoutingClient.GetRouteAsync: Sending request");
                    result = await flurlRequest.PostJsonAsync(request, cancelToken, HttpCompletionOption.ResponseContentRead)
                                                .ReceiveJson<RouteResponse>();
                }
                catch (System.Exception ex)
                {
                    TrackException(ex);
                }
                
                // Metrics are taken only from the first route. They assume its summary and
                // waypoint array are populated.
                var route = result?.response?.route?.FirstOrDefault();
                var metrics = route != null ? new Dictionary<string, double>()
                {
                    { ApplicationInsightsMetrics.ResponseDistance, route.summary.distance },
                    { ApplicationInsightsMetrics.ResponseDuration, route.summary.travelTime },
                    { ApplicationInsightsMetrics.ResponseCount, route.waypoint.Length }
                } : null;
                this.TrackEvent(nameof(GetRouteAsync), result?.response?.route?.Any() == true, metrics);
                return result;
            }
        }
    }
}
