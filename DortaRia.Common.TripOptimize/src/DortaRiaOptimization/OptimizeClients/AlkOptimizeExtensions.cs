/*
 * Converts contract trips to Alk time-window route requests and maps Alk replies back to contract
 * responses. ToAlkRequest wraps the route from ToAlkTimeWindowRoute, which builds one stop per
 * stop with coordinates. ToOptimizationResponse walks the reply's stops in returned order and
 * finds each one in a list filtered the same way. It then chains planned times from the trip
 * start. Both sides must filter stops identically, since reply positions index that filtered list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DortaRia.Common.TripOptimize.AlkOptimization.Classes;
using ContractClasses = DortaRia.Common.TripOptimize.Contract;

using DortaRia.Common.TripOptimize.AlkOptimization;
using System.Globalization;

namespace DortaRia.Common.TripOptimize.DortaRiaOptimization.OptimizeClients
{
    public static class AlkOptimizeExtensions
    {
        /// <summary>
        /// The settings are the same for every request; only the route depends on the input.
        /// </summary>
        internal static AlkRequest ToAlkRequest(this ContractClasses.OptimizationRequest request)
        {
            var route = request.Trip.ToAlkTimeWindowRoute();

            return new AlkRequest
            {
                Route = route,
                Settings = new AlkOptimizationSettings
                {
                    TimeFormat = TimeFormat.Hour24,
                    Method = Method.Optimize,
                    MaxAirTravelDistanceFromDepot = 1000,
                    MaxAirTravelDistanceForCluster = 1000
                }
            };
        }

        internal static AlkTimeWindowRoute ToAlkTimeWindowRoute(this ContractClasses.Trip trip)
        {
            // A null trip gives a null Route rather than an exception.
            if (trip == null)
            {
                return null;
            }

            // Stops without coordinates are left out here, so they are also missing from the
            // response.
            var alkStops = trip.Stops
                .Where(d => d.HasCoordinates())
                .Select(d => d.ToAlkRequestStop()).ToList();

            var options = new AlkRouteOptions
            {
                DistanceUnits = DistanceUnits.Kilometers,
                RoutingType = RoutingType.Practical,
                VehicleType = VehicleType.LightTruck,
                BorderOpen = true
            };

            return new AlkTimeWindowRoute
            {
                Name = trip.TripId,
                Options = options,
                Stops = alkStops
            };
        }

        /// <summary>
        /// Callers must first check HasCoordinates, because Coordinates is dereferenced. Invariant
        /// culture keeps a dot as the decimal separator, so 51.5 is written as "51.5" and not
        /// "51,5".
        /// </summary>
        internal static AlkRequestStop ToAlkRequestStop(this ContractClasses.Stop stop)
        {
            // dummytw
            var timeWindow = new AlkTimeWindow()
            {
                StartTime = "00:00",
                EndTime = "00:00"
            };

            return new AlkRequestStop
            {
                Location = new AlkLocation
                {
                    Coords = new AlkCoords
                    {
                        Lat = stop.Coordinates.Latitude.ToString(CultureInfo.InvariantCulture),
                        Lon = stop.Coordinates.Longitude.ToString(CultureInfo.InvariantCulture)
                    }
                },

                TimeWindow = timeWindow,
                WaitTime = 0
            };
        }

        /// <summary>
        /// The result keeps the original start time and trip id but starts with a new, empty stop
        /// list that fills in the reply's order.
        /// </summary>
        internal static ContractClasses.OptimizationResponse ToOptimizationResponse(this AlkResponse alkResponse, ContractClasses.Trip originalTrip)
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

            if (alkResponse?.Stops == null)
            {
                response.Success = false;
                response.Error = "No valid result received from AlkOptimize";
                return response;
            }

            // previousEndTime holds the end of the last planned stop, so a stop never starts
            // before the trip start or before the stop ahead of it ends.
            DateTime previousEndTime = originalTrip.StartTime;
            DateTime minKnownETA = DateTime.MinValue;
            var requestedStops = originalTrip.Stops.Where(d => d.HasCoordinates()).ToList();
            foreach (var alkStop in alkResponse.Stops)
            {
                // OriginalPosition indexes the stops the request sent, those with coordinates.
                var returnedStop = requestedStops[alkStop.OriginalPosition];

                var stopDuration = returnedStop.GetDuration();

                // The ETA is only a time of day, so it goes on the date of the previous end. For
                // example, a previous end at 23:50 and an ETA of 00:10 give an earlier time, so
                // there is no wait and the stop starts at 23:50.
                DateTime? eta = alkStop.ETA.ParseDateTime(previousEndTime.Date);

                minKnownETA = eta ?? minKnownETA;
                DateTime waitTimeStart = previousEndTime;
                var timeDiff = eta - previousEndTime;
                // An unparsable or earlier ETA leaves the start equal to the previous end. For example, a
                // previous end of 08:00 and an ETA of 08:30 give a start of 08:30; with a 600 s
                // duration the end is 08:40.
                TimeSpan timeWait = (timeDiff == null || timeDiff < TimeSpan.Zero ? TimeSpan.Zero : (TimeSpan)timeDiff);
                waitTimeStart = waitTimeStart.Add(timeWait);

                DateTime stopEnd = waitTimeStart.Add(stopDuration);

                returnedStop.SetPlannedTime(waitTimeStart, stopEnd);

                previousEndTime = stopEnd;

                response.Trip.Stops.Add(returnedStop);
            }

            response.Success = true;

            return response;
        }

        /// <summary>
        /// Only the exact hh:mm form parses. "14:05" gives the given date at 14:05; any other text,
        /// including null, gives null.
        /// </summary>
        private static DateTime? ParseDateTime(this string timeOfDayString, DateTime date)
        {
            if (TimeSpan.TryParseExact(timeOfDayString, @"hh\:mm", CultureInfo.InvariantCulture, out TimeSpan timeSpan))
            {
                return date.Date.Add(timeSpan);
            }

            return null;
        }
    }
}
