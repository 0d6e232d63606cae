/*
 * Plans arrival and departure times for a trip's stops in their given order, routing each
 * consecutive pair of stops without reordering them. Each stop's start is the previous stop's
 * planned end plus the route's travel time. The first stop starts at the trip start time. Legs go
 * through the optional cache handler when it is set, and otherwise straight to a new routing
 * client. The same routing options are used for every leg and are passed to the cache. The
 * request's stop objects are changed in place and placed in the returned trip.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using DortaRia.Common.IxvaVan;
using DortaRia.Common.IxvaVan.Models;
using DortaRia.Common.TripOptimize.Contract;
using DortaRia.Common.TripOptimize.Interfaces;
using Route = DortaRia.Common.IxvaVan.Models.Route;

namespace DortaRia.Common.TripOptimize.DortaRiaOptimization.OptimizeClients
{
    /// <summary>
    /// Client for the PELBENEX API V2 Route endpoint.
    /// Calculate ETA per point to point.
    /// </summary>
    public class PELBENEXOptimizeETAClient : PELBENEXClientBase, IOptimizeClient
    {
        /// <summary>
        /// Built once in the constructor and shared by every leg request and every cache lookup.
        /// </summary>
        public RouteCalculationOptions RouteCalculationOptions { get; }

        /// <summary>
        /// Optional; while it is null, every leg is requested from the routing client.
        /// </summary>
        public IRoutePointToPointCacheHandler CacheHandler { get; set; }

        public PELBENEXOptimizeETAClient() : this(ApplicationInsightsIdentifier.ForUnitTest()) { }

        public PELBENEXOptimizeETAClient(ApplicationInsightsIdentifier identifier) : base(identifier)
        {
            RouteCalculationOptions = new RouteCalculationOptions
            {
                VehicleType = VehicleType.Default.ToString(),
                TrafficConsidered = false,
                IsOptimized = true,
            };
        }

        public async Task<OptimizationResponse> OptimizeAsync(OptimizationRequest request)
        {
            // Fails on a null request, a null trip or null stops, or when any stop lacks
            // coordinates. An empty stop list passes and yields a successful, empty trip.
            if (request?.Trip?.Stops?.All(d => d.HasCoordinates()) != true)
            {
                return new()
                {
                    Success = false,
                    Error = "Not all stops have valid coordinates."
                };
            }

            var startTime = request.Trip.StartTime;

            var trip = new Trip
            {
                StartTime = startTime,
                TripId = request.Trip.TripId,
                Stops = new(),
            };

            Stop previousStop = null;
            // Carries the planned start forward from one stop to the next. It advances only when a
            // route is found.
            var currentPointTime = startTime;

            foreach (var stop in request.Trip.Stops)
            {
                if (previousStop != null)
                {
                    var route = await GetRoute(previousStop, stop);
                    if (route != null)
                    {
                        // Relies on SetPlannedTime having already run for the previous stop in the
                        // last iteration. Example: a previous end of 10:00 plus a travelTime of
                        // 900 seconds gives a start of 10:15.
                        var previousStopTime = previousStop.PlannedTime.End;
                        currentPointTime = previousStopTime.AddSeconds(route.summary.travelTime);

                        // Stores the leg's decoded shape, distance and travel time on the arriving
                        // stop. The first stop never gets a RouteToStop.
                        stop.RouteToStop = new()
                        {
                            Waypoints = route.shape.ParseShape().ToArray(),
                            TravelDistance = route.summary.distance,
                            TravelTime = route.summary.travelTime,
                        };
                    }
                }

                // The planned window runs from the arrival to the arrival plus the stop's own
                // duration.
                stop.SetPlannedTime(currentPointTime, currentPointTime.Add(stop.GetDuration()));

                trip.Stops.Add(stop);

                previousStop = stop;
            }

            return new()
            {
                Success = true,
                Trip = trip,
            };
        }

        /// <summary>
        /// Resolves one leg. The cache handler receives the points, the options and a factory that
        /// performs the real request.
        /// </summary>
        private async Task<Route> GetRoute(Stop previousStop, Stop stop)
        {
            var fromPoint = previousStop.GetRequestPoint();
            var toPoint = stop.GetRequestPoint();

            if (CacheHandler != null)
            {
                return await CacheHandler.LoadOrCreateRouteCacheItem(fromPoint, toPoint, 
                    RouteCalculationOptions, () => RequestRouteFromClient(fromPoint, toPoint));
            }

            return await RequestRouteFromClient(fromPoint, toPoint);
        }

        private async Task<Route> RequestRouteFromClient(Point fromPoint, Point toPoint)
        {
            // A new client is created per leg and disposed once the call returns.
            using var client = new IxvaVan.Routing.RoutingClient(Identifier)
            {
                Logger = Logger,
            };

            var response = await client.GetRouteAsync(fromPoint, toPoint, RouteCalculationOptions);

            // Returns null when any level of the response is missing. The first route is taken
            // when several come back.
            return response?.response?.route?.FirstOrDefault();
        }
    }
}
