/*
 * Converts a contract trip to a GeoJSON FeatureCollection for Optitool and maps the returned
 * features back onto the trip's stops. Each stop becomes one feature. The first feature is pinned
 * to the trip start and marked as start, and the last is marked as end. In the reply, features are
 * matched to stops by coordinates. The planned times use each feature's arrival, shifted by the
 * total duration of the stops matched before it.
 */
using System.Collections.Generic;
using System.Linq;
using DortaRia.Common.TripOptimize.OptitoolOptimization;
using ContractClasses = DortaRia.Common.TripOptimize.Contract;

namespace DortaRia.Common.TripOptimize.DortaRiaOptimization.OptimizeClients
{
    public static class OptitoolOptimizationExtensions
    {
        internal static Rootobject ToRootObject(this ContractClasses.OptimizationRequest request)
        {
            // Stops without coordinates still become features, but without geometry, so they never
            // match a reply feature.
            var features = request.Trip.Stops.Select(d => d.ToFeature()).ToList();

            var start = features.FirstOrDefault();
            if (start != null)
            {
                // This zero-length window is widened by ToTWs to one second. For example, a start
                // of 08:00 becomes 08:00 to 08:00:01, and it replaces the stop's own window.
                start.properties.TW = new ContractClasses.TimeFrame() { End = request.Trip.StartTime, Start = request.Trip.StartTime }.ToTWs();
                start.properties.start = "true";
            }

            // With a single stop, one feature is marked as both start and end.
            var end = features.LastOrDefault();
            if (end != null)
            {
                end.properties.end = "true";
            }

            return new Rootobject
            {
                type = "FeatureCollection",
                features = features.ToArray()
            };
        }

        internal static Feature ToFeature(this ContractClasses.Stop stop)
        {
            var feature = new Feature();

            // When coordinates are missing, geometry stays unset.
            if (stop.HasCoordinates())
            {
                feature.geometry = stop.Coordinates.ToGeometry();
            }

            feature.properties = new Properties();
            feature.properties.start = "false";
            feature.properties.end = "false";
            feature.properties.TW = stop.TimeWindow.ToTWs();

            return feature;
        }

        internal static Geometry ToGeometry(this ContractClasses.Coordinates coordinate)
        {
            return new Geometry
            {
                coordinates = coordinate.ToCoords(),
                type = "Point"
            };
        }

        internal static object[] ToCoords(this ContractClasses.Coordinates coordinates)
        {
            if (coordinates == null)
            {
                return null;
            }
            // Longitude comes before latitude, as GeoJSON positions require.
            return new object[] { coordinates.Longitude, coordinates.Latitude };
        }

        internal static TW[] ToTWs(this ContractClasses.TimeFrame timeFrame)
        {
            // Returns null when the time frame is null or either bound is DateTime.MinValue, the
            // unset marker.
            if (timeFrame.HasTimes())
            {

                // an empty time window is widened by one second
                var begin = timeFrame.Start;

                var end = timeFrame.End;

                if (begin == end)
                {
                    end = end.AddSeconds(1);
                }

                return new[]
                {
                    new TW
                    {
                        begin = begin,

                        end = end
                    }
                };
            }

            return null;
        }

        /// <summary>
        /// Only matched features add stops, so the result can hold fewer stops than the input, in
        /// the reply's feature order.
        /// </summary>
        internal static ContractClasses.OptimizationResponse ToOptimizationResponse(this Rootobject otResponse, ContractClasses.Trip originalTrip)
        {
            var response = new ContractClasses.OptimizationResponse
            {
                Trip = new ContractClasses.Trip
                {
                    StartTime = originalTrip.StartTime,
                    TripId = originalTrip.TripId,
                    Stops = new System.Collections.Generic.List<ContractClasses.Stop>()
                }
            };

            if (otResponse == null)
            {
                response.Success = false;
                response.Error = "No valid result received from OptitoolOptimize";
                return response;
            }

            // offset adds up the durations of the stops matched so far. Example: with 600 s stops,
            // the first arrival at 08:00 plans 08:00 to 08:10, and a second arrival at 08:30
            // becomes 08:40 to 08:50.
            var offset = System.TimeSpan.Zero;
            var unmatchedStops = originalTrip.Stops.ToList();
            foreach (var otStop in otResponse.features)
            {
                // Results are matched back to input stops by coordinates; removing each match from
                // a copy of the trip's stops lets duplicate coordinates map to distinct stops in
                // turn. Unmatched results are dropped.
                var returnedStop = unmatchedStops.FirstOrDefault(d =>
                {
                    var coords = d.Coordinates.ToCoords();
                    if (coords == null)
                    {
                        return false;
                    }
                    return coords.IsSameCoords(otStop?.geometry?.coordinates);
                });

                if (returnedStop != null)
                {
                    unmatchedStops.Remove(returnedStop);

                    var stopDuration = returnedStop.GetDuration();

                    // arrival is converted to local time according to its DateTimeKind before the
                    // offset is added.
                    System.DateTime? start = otStop.properties.arrival?.ToLocalTime();

                    if (start != null)
                    {
                        start = start + offset;

                        var end = start.Value.Add(stopDuration);

                        returnedStop.SetPlannedTime(start, end);
                    }
                    else
                    {
                        // Without an arrival the stop has no planned time, but its duration still
                        // adds to the offset for later stops.
                        returnedStop.PlannedTime = null;
                    }

                    response.Trip.Stops.Add(returnedStop);

                    offset = offset.Add(stopDuration);
                }
            }

            response.Success = true;

            return response;
        }
    }
}
