/*
 * Runs trip optimisation end to end and checks the planned result. Each test builds a trip from
 * `S` stops placed at city coordinates, sends it through `DortaRiaOptimization.OptimizeAsync` with
 * a chosen service type, and checks the returned order and times with `AssertPlanned`. Expected
 * drive gaps come from the same `Km` distance and `GeoServiceStandIn.MetresPerSecond` speed,
 * through `DriveSeconds`. The tests that call the service read `Host` before the request is sent.
 * The remaining tests call the request and response mapping extensions directly on hand-built
 * input, without calling any service.
 */
using Xunit;
using DortaRia.Common.TripOptimize.AlkOptimization.Classes;
using DortaRia.Common.TripOptimize.Contract;
using DortaRia.Common.TripOptimize.DortaRiaOptimization;
using DortaRia.Common.TripOptimize.DortaRiaOptimization.OptimizeClients;
using DortaRia.Common.TripOptimize.OrtecOptimization.Classes;
using GeoServices;
using static DortaRia.Tests.GeoAndTrips.GeoStandIn;

namespace DortaRia.Tests.GeoAndTrips
{
    /// <summary>
    /// Puts the class in the xUnit collection named by `GeoStandIn.Name`, so it runs one at a time
    /// with the other classes of that collection, not in parallel with them.
    /// </summary>
    [Collection(GeoStandIn.Name)]
    public class TripOptimizeTests
    {
        /// <summary>
        /// Every expected planned time is measured from this instant. The Ortec request test
        /// expects it formatted as the route's earliest start.
        /// </summary>
        private static readonly DateTime Start = new DateTime(2024, 5, 6, 8, 0, 0);

        /// <summary>
        /// A null position gives a stop with no `Coordinates` at all. The default duration of 600 s
        /// is the figure the ETA test adds before the second stop.
        /// </summary>
        private static Stop S(string id, (double Lat, double Lon)? at, int duration = 600) => new Stop
        {
            StopId = id,
            Duration = duration,
            Coordinates = at == null ? null : new Coordinates { Latitude = at.Value.Lat, Longitude = at.Value.Lon }
        };

        // Given in the order W S P L G; nearest first from Wien it is W P L S G.
        private static OptimizationRequest Request() => new OptimizationRequest
        {
            Trip = new Trip
            {
                TripId = "T1",
                StartTime = Start,
                Stops = new List<Stop> { S("W", Wien), S("S", Salzburg), S("P", StPoelten), S("L", Linz), S("G", Graz) }
            }
        };

        /// <summary>
        /// Turns the distance in km into metres and divides by the speed in metres per second. For
        /// example, 60 km at 15 m/s gives 60000 / 15 = 4000 s.
        /// </summary>
        private static double DriveSeconds((double Lat, double Lon) a, (double Lat, double Lon) b) => Km(a, b) * 1000 / GeoServiceStandIn.MetresPerSecond;

        /// <summary>Order, start at the trip start, each stop as long as its duration, no overlap.</summary>
        private static void AssertPlanned(OptimizationResponse response, string order)
        {
            // The service's `Error` is the assertion message, so a failed optimisation reports its
            // own reason.
            Assert.True(response.Success, response.Error);
            var stops = response.Trip.Stops;
            Assert.Equal(order, string.Concat(stops.Select(s => s.StopId)));
            // The first stop must begin exactly at the trip start, with no drive before it.
            Assert.Equal(Start, stops[0].PlannedTime.Start);
            // Each planned span must equal the stop's `Duration` in seconds.
            Assert.All(stops, s => Assert.Equal(TimeSpan.FromSeconds(s.Duration), s.PlannedTime.End - s.PlannedTime.Start));
            // Each stop must start no earlier than the end of the one before. A gap for a drive or
            // a time window passes, but an overlap fails.
            for (int i = 1; i < stops.Count; i++)
                Assert.True(stops[i].PlannedTime.Start >= stops[i - 1].PlannedTime.End);
        }

        /// <summary>
        /// The same test runs once for each service type given in `InlineData`.
        /// </summary>
        [Theory]
        [InlineData(OptimizationServiceType.PELBENEX)]
        [InlineData(OptimizationServiceType.Optitool)]
        public async Task Optimise_orders_nearest_first_and_adds_the_drive_to_each_stop(OptimizationServiceType type)
        {
            // Evaluates `Host` before the optimisation is sent.
            GC.KeepAlive(Host);
            var request = Request();
            var response = await DortaRiaOptimization.OptimizeAsync(request, type);

            AssertPlanned(response, "WPLSG");
            // The gap between the end of the first stop and the start of the second should be the
            // drive time from Wien to St. Pölten.
            var gap = response.Trip.Stops[1].PlannedTime.Start - response.Trip.Stops[0].PlannedTime.End;
            // The expected gap is compared within a tolerance of 2 seconds.
            Assert.Equal(DriveSeconds(Wien, StPoelten), gap.TotalSeconds, 2.0);
            // The request trip keeps its stops.
            Assert.Equal("WSPLG", string.Concat(request.Trip.Stops.Select(s => s.StopId)));
        }

        [Fact]
        public async Task Optimise_through_alk_orders_nearest_first()
        {
            GC.KeepAlive(Host);
            // The stops carry no time, so the service counts from midnight: each stop waits for
            // the end of the one before instead of starting before it.
            AssertPlanned(await DortaRiaOptimization.OptimizeAsync(Request(), OptimizationServiceType.Alk), "WPLSG");
        }

        [Fact]
        public async Task Optimise_through_alk_maps_the_order_back_past_a_stop_without_coordinates()
        {
            GC.KeepAlive(Host);
            var request = Request();
            // A stop with no coordinates is put second. The expected order has no `X`, so the
            // response leaves it out but still maps the others back to the right stops.
            request.Trip.Stops.Insert(1, S("X", null));

            AssertPlanned(await DortaRiaOptimization.OptimizeAsync(request, OptimizationServiceType.Alk), "WPLSG");
        }

        [Fact]
        public void Alk_error_answer_without_stops_fails_the_optimisation()
        {
            var trip = new Trip { TripId = "T2", StartTime = Start, Stops = new List<Stop> { S("W", Wien), S("G", Graz) } };
            // An error answer that carries only a `Message` and no stops.
            var answer = Newtonsoft.Json.JsonConvert.DeserializeObject<AlkResponse>("{\"Message\":\"Authorization required\"}");

            var response = answer.ToOptimizationResponse(trip);

            // The success flag and the error are compared as one tuple, so both must match.
            Assert.Equal((false, "No valid result received from AlkOptimize"), (response.Success, response.Error));
        }

        [Fact]
        public async Task Optimise_through_ortec_plans_the_route_and_waits_for_a_time_window()
        {
            GC.KeepAlive(Host);
            var request = Request();
            var linz = request.Trip.Stops[3];
            // Linz lands third in the optimised order. Its window opens 5 hours after the start,
            // which is later than its planned start is expected to be without the window.
            linz.TimeWindow = new TimeFrame { Start = Start.AddHours(5), End = Start.AddHours(6) };

            var response = await DortaRiaOptimization.OptimizeAsync(request, OptimizationServiceType.Ortec);

            AssertPlanned(response, "WPLSG");
            // The stop is expected to start exactly when its window opens, not when the route
            // reaches it.
            Assert.Equal(linz.TimeWindow.Start, linz.PlannedTime.Start);
        }

        [Fact]
        public async Task Eta_keeps_the_order_and_chains_the_routed_legs()
        {
            GC.KeepAlive(Host);
            // The ETA type plans the trip in its given order, `WSPLG`.
            var response = await DortaRiaOptimization.OptimizeAsync(Request(), OptimizationServiceType.PELBENEX_ETA);

            AssertPlanned(response, "WSPLG");
            var salzburg = response.Trip.Stops[1];
            // The routed leg's distance is in metres and must be within 5 m of the distance
            // between the two points.
            Assert.Equal(Km(Wien, Salzburg) * 1000, salzburg.RouteToStop.TravelDistance, 5.0);
            // Salzburg's start is the trip start, plus the first stop's 600 s, plus the leg's
            // travel time. No wait may be added.
            Assert.Equal(Start.AddSeconds(600 + salzburg.RouteToStop.TravelTime), salzburg.PlannedTime.Start);
        }

        [Fact]
        public void Ortec_request_holds_the_located_stops_as_orders_named_by_position()
        {
            // The first stop lasts 300 s, the second has no coordinates, and the third has a
            // window from one to two hours after the start.
            var trip = new Trip { TripId = "T2", StartTime = Start, Stops = new List<Stop> { S("W", Wien, 300), S("X", null), S("G", Graz) } };
            trip.Stops[2].TimeWindow = new TimeFrame { Start = Start.AddHours(1), End = Start.AddHours(2) };

            var data = trip.ToOrtecRequest().data;

            // Address ids are the stops' positions in the trip. The unlocated stop at position 1
            // is skipped, and the rest are not renumbered.
            Assert.Equal(new[] { "0", "2" }, data.addresses.Select(a => a.id));
            Assert.Equal((Graz.Lat, Graz.Lon), (data.addresses[1].lat, data.addresses[1].@long));
            // Each order uses its position both as its own id and as its address id. A stop
            // without a window gives a null `timeWindowFrom`, and a window is written as local
            // date-time text with no offset.
            Assert.Equal(new[] { ("0", "0", 300, (string)null), ("2", "2", 600, "2024-05-06T09:00:00") },
                data.orders.Select(o => (o.id, o.addressId, o.fixedDurationInSec, o.timeWindowFrom)));
            // The route takes the trip id and start, and runs from the first located position to
            // the last one.
            Assert.Equal(("T2", "2024-05-06T08:00:00", "0", "2"),
                (data.routes[0].id, data.routes[0].earliestStartDateTime, data.routes[0].startAddressId, data.routes[0].finishAddressId));
            Assert.Equal("0", data.depots.Single().addressId);
        }

        [Fact]
        public void Ortec_result_maps_back_by_order_id_in_stop_sequence()
        {
            var trip = new Trip { TripId = "T2", StartTime = Start, Stops = new List<Stop> { S("W", Wien), S("G", Graz) } };
            // A local helper that builds one result stop from its sequence number, order id, times
            // and wait.
            OrtecStop stop(int seq, string order, string arrival, int wait, string departure) =>
                new OrtecStop { stopSequence = seq, orderId = order, arrivalDateTime = arrival, waitingTimeInSec = wait, departureDateTime = departure };
            // The stops are listed in reverse sequence. The two with a null order id are route
            // ends, and match no trip stop.
            var result = new OrtecOptimizationResult
            {
                outputPlan = new OrtecOutputPlan
                {
                    routes = new List<OrtecRoute>
                    {
                        new OrtecRoute { stops = new List<OrtecStop>
                        {
                            stop(3, null, "2024-05-06T12:00:00", 0, "2024-05-06T12:00:00"),
                            stop(2, "0", "2024-05-06T10:00:00", 0, "2024-05-06T10:10:00"),
                            stop(1, "1", "2024-05-06T08:30:00", 1800, "2024-05-06T09:10:00"),
                            stop(0, null, "2024-05-06T08:00:00", 0, "2024-05-06T08:00:00"),
                        } }
                    }
                }
            };

            var response = result.ToOptimizationResponse(trip);

            Assert.True(response.Success);
            // Sorted by `stopSequence`, order `1` (G) comes first and order `0` (W) second.
            Assert.Equal("GW", string.Concat(response.Trip.Stops.Select(s => s.StopId)));
            // G arrives at 08:30 and waits 1800 s, so it starts at 09:00, an hour after the start.
            // It departs at 09:10, 70 minutes after the start. The times are written onto the
            // stops of the trip that was passed in.
            Assert.Equal((Start.AddHours(1), Start.AddMinutes(70)), (trip.Stops[1].PlannedTime.Start, trip.Stops[1].PlannedTime.End));

            // A result that carries an `error` maps to a failed response whose `Error` is that
            // error's message.
            var failed = new OrtecOptimizationResultUri { error = new OrtecError { code = "X", message = "refused" } }.ToOptimizationResponse(trip);
            Assert.Equal((false, "refused"), (failed.Success, failed.Error));
        }

        [Fact]
        public async Task A_trip_the_services_cannot_take_fails_with_their_reason()
        {
            GC.KeepAlive(Host);
            // A trip whose only stop has no coordinates.
            var unlocated = new OptimizationRequest { Trip = new Trip { TripId = "T3", StartTime = Start, Stops = new List<Stop> { S("X", null) } } };

            var ortec = await DortaRiaOptimization.OptimizeAsync(unlocated, OptimizationServiceType.Ortec);
            Assert.False(ortec.Success);
            // With no located stop there is no order to send, and the Ortec path fails with a
            // reason about needing at least one order.
            Assert.Contains("at least one order", ortec.Error);

            // The Simple type checks coordinates before optimising and fails with this exact text.
            Assert.Equal("Not all stops have valid coordinates.", (await DortaRiaOptimization.OptimizeAsync(unlocated, OptimizationServiceType.Simple)).Error);
            // A value that names no enum member falls through to the unknown-type error.
            Assert.Equal("Unknown OptimizationServiceType", (await DortaRiaOptimization.OptimizeAsync(unlocated, (OptimizationServiceType)99)).Error);
        }
    }
}
