/*
 * Maps the trip contract to the optimization service's request and maps the reply back to stops.
 * OptimizeAsync turns request.Trip into a request, awaits OrtecOptimize.OptimizeAsync and maps the
 * answer using the same trip, because the order ids in the reply are positions in that trip's
 * Stops list. The stops in the response are the original stop objects, updated in place with their
 * planned times, so the caller's trip changes too.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using DortaRia.Common.TripOptimize.OrtecOptimization;
using DortaRia.Common.TripOptimize.OrtecOptimization.Classes;
using ContractClasses = DortaRia.Common.TripOptimize.Contract;

namespace DortaRia.Common.TripOptimize.DortaRiaOptimization.OptimizeClients
{
    /// <summary>
    /// Sends the trip as one route from the first located stop to the last, with every located stop
    /// an order whose id is its position in the trip, and maps the planned route back onto the stops.
    /// </summary>
    public partial class OrtecOptimizeClient
    {
        public async Task<ContractClasses.OptimizationResponse> OptimizeAsync(ContractClasses.OptimizationRequest request)
        {
            // request.Trip must be non-null, and its Stops must keep their order until the result
            // has been mapped back.
            var ortecRequest = request.Trip.ToOrtecRequest();
            var ortecResult = await OrtecOptimize.OptimizeAsync(ortecRequest);
            return ortecResult.ToOptimizationResponse(request.Trip);
        }
    }

    public static class OrtecOptimizeExtensions
    {
        /// <summary>
        /// The literal T separates date and time; no offset or fraction is written, so the receiver
        /// reads the times without a zone.
        /// </summary>
        private const string DateTimeFormat = "yyyy-MM-dd'T'HH:mm:ss";

        internal static OrtecOptimizationRequest ToOrtecRequest(this ContractClasses.Trip trip)
        {
            // Stops without coordinates can't be placed, so they get neither address nor order.
            var located = trip.Stops
                .Select((stop, index) => (stop, id: index.ToString(CultureInfo.InvariantCulture)))
                .Where(d => d.stop.HasCoordinates())
                .ToList();

            // For example, stops 0, 1 and 2 where stop 1 has no coordinates give the ids "0" and
            // "2"; the depot and the route start sit on "0" and the finish on "2". When no stop is
            // located, this is null and depots comes out empty.
            var startAddressId = located.Select(d => d.id).FirstOrDefault();

            return new OrtecOptimizationRequest
            {
                requestReference = trip.TripId,
                data = new OrtectRequestData
                {
                    addresses = located.Select(d => new OrtecAddress
                    {
                        id = d.id,
                        lat = d.stop.Coordinates.Latitude,
                        @long = d.stop.Coordinates.Longitude
                    }).ToList(),
                    depots = located.Take(1).Select(d => new OrtecDepot { id = "depot", addressId = d.id }).ToList(),
                    orders = located.Select(d => new OrtecOrder
                    {
                        id = d.id,
                        addressId = d.id,
                        type = OrtecStopType.delivery.ToString(),
                        priority = OrtecPriorityType.normal.ToString(),
                        fixedDurationInSec = d.stop.Duration,
                        timeWindowFrom = d.stop.TimeWindow.HasTimes() ? d.stop.TimeWindow.Start.ToString(DateTimeFormat, CultureInfo.InvariantCulture) : null,
                        timeWindowTill = d.stop.TimeWindow.HasTimes() ? d.stop.TimeWindow.End.ToString(DateTimeFormat, CultureInfo.InvariantCulture) : null
                    }).ToList(),
                    routes = new List<OrtecRequestRoute>
                    {
                        new OrtecRequestRoute
                        {
                            id = trip.TripId,
                            earliestStartDateTime = trip.StartTime.ToString(DateTimeFormat, CultureInfo.InvariantCulture),
                            startAddressId = startAddressId,
                            finishAddressId = located.Select(d => d.id).LastOrDefault(),
                            maxNofTrips = 1
                        }
                    }
                }
            };
        }

        /// <summary>
        /// Builds a response that keeps the trip's id and start time but carries only the stops the
        /// service planned, in the service's stop sequence.
        /// </summary>
        internal static ContractClasses.OptimizationResponse ToOptimizationResponse(this OrtecOptimizationBase ortecResult, ContractClasses.Trip originalTrip)
        {
            var response = new ContractClasses.OptimizationResponse
            {
                Trip = new ContractClasses.Trip
                {
                    StartTime = originalTrip.StartTime,
                    TripId = originalTrip.TripId,
                    Stops = new List<ContractClasses.Stop>()
                }
            };

            // The as-cast yields null when the service returned only the base type, and that then
            // counts as no result below.
            var route = (ortecResult as OrtecOptimizationResult)?.outputPlan?.routes?.FirstOrDefault();
            if (ortecResult?.error != null || route?.stops == null)
            {
                response.Success = false;
                // The service's own message is used when there is one; the fixed text covers a
                // missing error object.
                response.Error = ortecResult?.error?.message ?? "No valid result received from OrtecOptimize";
                return response;
            }

            // Depot stops carry no order; the others find their stop by the order id. Orders the
            // service did not plan are left out of the trip.
            foreach (var ortecStop in route.stops.Where(d => d.orderId != null).OrderBy(d => d.stopSequence))
            {
                // The order id is the stop's index in the original trip, so parsing it back finds
                // the stop without a lookup table.
                var returnedStop = originalTrip.Stops[int.Parse(ortecStop.orderId, CultureInfo.InvariantCulture)];

                // The stop begins once the waiting at the address is over and ends at departure.
                var start = ParseDateTime(ortecStop.arrivalDateTime)?.AddSeconds(ortecStop.waitingTimeInSec);
                // For example, an arrival at 08:00 with 600 s of waiting gives a start of 08:10;
                // with no parsable departure and a 15-minute duration, the end becomes 08:25. An
                // unparsable arrival leaves start null, and then end is null too unless a
                // departure is given.
                var end = ParseDateTime(ortecStop.departureDateTime) ?? start?.Add(returnedStop.GetDuration());

                returnedStop.SetPlannedTime(start, end);
                response.Trip.Stops.Add(returnedStop);
            }

            // Success is set even when the route planned no order, which leaves Stops empty.
            response.Success = true;

            return response;
        }

        private static DateTime? ParseDateTime(string dateTime)
        {
            // Null and unparsable strings give null; with DateTimeStyles.None, a string without an
            // offset parses with Kind Unspecified.
            return DateTime.TryParse(dateTime, CultureInfo.InvariantCulture, DateTimeStyles.None, out var result) ? result : (DateTime?)null;
        }
    }
}
