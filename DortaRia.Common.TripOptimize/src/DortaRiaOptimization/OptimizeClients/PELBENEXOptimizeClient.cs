/*
 * Sends a trip's stops to an external optimize call and rebuilds the trip in the order of the
 * waypoints that come back, setting planned times on each stop. Each stop becomes a request point:
 * the first is sent as the start, the last as the end, and those in between as intermediate
 * points. Each returned waypoint is mapped back to its original stop by its id. Its arrival is
 * then shifted by the durations of the stops already visited. The stop objects from the request
 * are reused and changed in place, not copied.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using DortaRia.Common.IxvaVan;
using DortaRia.Common.IxvaVan.Models;
using DortaRia.Common.IxvaVan.Optimize;
using DortaRia.Common.TripOptimize.Contract;

namespace DortaRia.Common.TripOptimize.DortaRiaOptimization.OptimizeClients
{
    /// <summary>
    /// Client for the PELBENEX API V2 optimize endpoint.
    /// </summary>
    public class PELBENEXOptimizeClient : PELBENEXClientBase, IOptimizeClient
    {
        /// <summary>
        /// Parameterless form that uses the unit-test identifier.
        /// </summary>
        public PELBENEXOptimizeClient() : base(ApplicationInsightsIdentifier.ForUnitTest()) { }

        public PELBENEXOptimizeClient(ApplicationInsightsIdentifier identifier) : base(identifier) { }

        public async Task<OptimizationResponse> OptimizeAsync(OptimizationRequest request)
        {
            var baseTime = request.Trip.StartTime;

            var requestPoints = request.Trip.Stops
                .Select(d => d.GetRequestPoint())
                .ToList();

            var client = new OptimizeClient(Identifier);

            // With one stop, the first and last point are the same stop, and Take of a negative
            // count yields no intermediate points.
            var response = await client.OptimizeAsync(
                requestPoints.FirstOrDefault(),
                requestPoints.Skip(1).Take(requestPoints.Count - 2).ToList(),
                requestPoints.LastOrDefault(),
                new RouteCalculationOptions
                {
                    VehicleType = VehicleType.Default.ToString(),
                    TrafficConsidered = false,
                    IsOptimized = false,

                    Length = 0,
                    Height = 0,
                    Width = 0,

                    TrailersCount = 0,
                    Limitedweight = 0,
                    Weightperaxle = 0
                },
                baseTime);


            var result = new OptimizationResponse
            {
                Trip = new Trip
                {
                    StartTime = request.Trip.StartTime,
                    TripId = request.Trip.TripId,
                    Stops = new()
                },
            };



            // The answer counts as invalid when the response, its first result or its waypoint
            // list is missing, or when the waypoint count differs from the stop count. Either way
            // the result is returned with no stops.
            if (response?.results?.FirstOrDefault()?.waypoints?.Count != request.Trip.Stops.Count)
            {
                result.Success = false;
                result.Error = "No valid result received from PELBENEXOptimizeClient";

                return result;
            }

            // Maps a waypoint id to a stop index. For example, "start" gives 0, "end" gives
            // count-1, and "destination0" gives 1. Any other id that is not "destination" followed
            // by an integer makes int.Parse throw.
            static int GetOriginalIndex(string id, int count)
            {
                return id switch
                {
                    "start" => 0,
                    "end" => count - 1,
                    _ => int.Parse(id.Replace("destination", "")) + 1
                };
            }

            // Running total of the stop durations of the waypoints already processed, in returned
            // order.
            var dataOffset = TimeSpan.Zero;

            foreach (var waypoint in response.results[0].waypoints)
            {
                var index = GetOriginalIndex(waypoint.id, response.results[0].waypoints.Count);
                var stop = request.Trip.Stops[index];
                var duration = stop.GetDuration();

                // Falls back to the departure estimate when no arrival is given. If neither is
                // set, the stop's planned time is left untouched.
                var arrival = waypoint.estimatedArrival ?? waypoint.estimatedDeparture;

                if (arrival.HasValue)
                {
                    // Worked example: with earlier stops of 10 and 15 minutes, a waypoint
                    // estimated at 09:00 is planned from 09:25 to 09:25 plus its own duration.
                    var departure = arrival.Value.Add(dataOffset);
                    departure = departure.Add(duration);
                    stop.SetPlannedTime(departure.Add(-duration), departure);
                }

                result.Trip.Stops.Add(stop);

                // Added even when the arrival was missing, so later stops are still shifted by
                // this stop's duration.
                dataOffset = dataOffset.Add(duration);
            }

            result.Success = true;

            return result;
        }
    }
}
