/*
 * Calls the geo service clients against the shared host from GeoStandIn: token, geocoding, reverse
 * geocoding, routing, sequence optimisation and speed limits, plus the static Google and Nominatim
 * geocoders. The expected answers follow from straight-line distances between five Austrian
 * cities. Each client is built from the host's API and token URLs and disposed after use. The
 * static geocoders instead rely on the service addresses that are set when Host is first read.
 * Refused requests (a refused search, too few points, a client without a token) must come back as
 * null, not as an exception.
 */
using Xunit;
using DortaRia.Common.DB.Enums;
using DortaRia.Common.IxvaVan;
using DortaRia.Common.IxvaVan.Authentication;
using DortaRia.Common.IxvaVan.Geocoding;
using DortaRia.Common.IxvaVan.Models;
using DortaRia.Common.IxvaVan.Optimize;
using DortaRia.Common.IxvaVan.Routing;
using DortaRia.Common.IxvaVan.SpeedCheck;
using DortaRia.Common.IxvaVan.SpeedCheck.Models;
using GeoServices;
using static DortaRia.Tests.GeoAndTrips.GeoStandIn;
using Point = DortaRia.Common.IxvaVan.Models.Point;

namespace DortaRia.Tests.GeoAndTrips
{
    /// <summary>
    /// Sharing GeoStandIn's collection with TripOptimizeTests keeps these tests from running
    /// alongside others that use the same host and token cache.
    /// </summary>
    [Collection(GeoStandIn.Name)]
    public class GeoServiceClientTests
    {
        private static readonly ApplicationInsightsIdentifier Id = ApplicationInsightsIdentifier.ForUnitTest();

        /// <summary>
        /// Coordinates are narrowed to float, which is why positions are compared to four decimals
        /// and distances with a tolerance.
        /// </summary>
        private static Point P((double Lat, double Lon) p) => new Point { latitude = (float)p.Lat, longitude = (float)p.Lon };

        /// <summary>
        /// With no arguments, the client uses the known client id and the default secret against
        /// Host. Passing a second host and another secret gives a client that is refused.
        /// </summary>
        private static GeocodeClient Geocoder(string secret = OktaTokenHelper.DefaultClientSecret, GeoServiceStandIn host = null) =>
            new GeocodeClient((host ?? Host).ApiUrl, (host ?? Host).TokenUrl, OktaTokenHelper.DefaultClientId, secret, Id);

        [Fact]
        public async Task Token_is_granted_to_the_known_client_only()
        {
            var (token, expires) = await OktaTokenHelper.GetAccessTokenAndExpireDate(default, Host.TokenUrl, "YOUR_CLIENT_ID", "YOUR_CLIENT_SECRET");
            Assert.False(string.IsNullOrEmpty(token));
            // A granted token lives about one hour, so its expiry must fall between 59 and 61
            // minutes from now.
            Assert.InRange(expires, DateTime.UtcNow.AddMinutes(59), DateTime.UtcNow.AddMinutes(61));

            // The status is not checked: a refusal reads as no token that expires at once.
            (token, expires) = await OktaTokenHelper.GetAccessTokenAndExpireDate(default, Host.TokenUrl, "YOUR_CLIENT_ID", "wrong");
            Assert.Null(token);
            Assert.True(expires <= DateTime.UtcNow);
        }

        [Theory]
        [InlineData("Graz", GeoStatus.CalculatedApproximate)]
        [InlineData("Hauptplatz,8010 Graz", GeoStatus.CalculatedGeometricCenter)]
        [InlineData("Hauptplatz 1,8010 Graz", GeoStatus.CalculatedRangeInterpolated)]
        public async Task Geocode_finds_the_town_with_the_quality_of_the_match(string search, GeoStatus quality)
        {
            // All three searches land on Graz's coordinates: the town alone, a street with
            // postcode, and a street with house number. Only the reported quality grows with the
            // detail given.
            using var client = Geocoder();
            var result = await client.GeocodeAsync(search);
            Assert.Equal(Graz.Lat, result.Latitude, 4);
            Assert.Equal(Graz.Lon, result.Longitude, 4);
            Assert.Equal(quality, result.Quality);
        }

        [Fact]
        public async Task Reverse_geocode_keeps_the_nearest_address_and_gives_null_far_from_any()
        {
            using var client = Geocoder();
            var address = await client.ReverseGeocodeAsync(48.25, 14.3);
            Assert.Equal("Linz", address.City);
            Assert.Equal("4020", address.PostalCode);
            // A point far from any known address gives null rather than an empty address.
            Assert.Null(await client.ReverseGeocodeAsync(40.0, 0.5));
        }

        [Fact]
        public async Task Route_sums_straight_legs_and_the_hazmat_route_agrees()
        {
            using var client = new RoutingClient(Host.ApiUrl, Host.TokenUrl, "YOUR_CLIENT_ID", "YOUR_CLIENT_SECRET", Id);
            // Routed via StPoelten, the route has three waypoints and a shape of three points, so
            // each leg is one straight line.
            var plain = await client.GetRouteAsync(P(Wien), P(Graz), new RouteCalculationOptions { VehicleType = "car" }, P(StPoelten));
            var hazmat = await client.GetRouteAsync(new List<Point> { P(Wien), P(StPoelten), P(Graz) }, new RouteCalculationOptions { Height = 4 });

            var route = plain.response.route[0];
            Assert.Equal(3, route.waypoint.Length);
            Assert.Equal(3, route.shape.Length);
            // The distance is the sum of both great-circle legs, about 55.3 km plus about 126.9
            // km. That is roughly 182 000 m, checked within 100 m.
            Assert.Equal((Km(Wien, StPoelten) + Km(StPoelten, Graz)) * 1000, route.summary.distance, 100.0);
            // Travel time is the distance divided by the host's constant MetresPerSecond, within
            // two seconds.
            Assert.Equal(route.summary.distance / GeoServiceStandIn.MetresPerSecond, route.summary.travelTime, 2.0);
            // The list overload with the same three points and a height option must give exactly
            // the same distance.
            Assert.Equal(route.summary.distance, hazmat.response.route[0].summary.distance);
        }

        [Fact]
        public async Task Sequence_orders_the_via_points_nearest_first()
        {
            using var client = new OptimizeClient(Host.ApiUrl, Host.TokenUrl, "YOUR_CLIENT_ID", "YOUR_CLIENT_SECRET", Id);
            var departure = new DateTime(2024, 5, 6, 8, 0, 0);
            var response = await client.OptimizeAsync(P(Wien), new List<Point> { P(Salzburg), P(StPoelten), P(Linz) }, P(Graz), new RouteCalculationOptions(), departure);

            var waypoints = response.results[0].waypoints;
            // Waypoint ids name the via points by their index in the given list. So destination1,
            // destination2, destination0 reads StPoelten, Linz, Salzburg: nearest first from Wien.
            Assert.Equal(new[] { "start", "destination1", "destination2", "destination0", "end" }, waypoints.Select(w => w.id));
            // The start's arrival is the departure itself. The next arrival adds only the drive
            // from Wien to StPoelten at the constant speed.
            Assert.Equal(departure, waypoints[0].estimatedArrival);
            Assert.Equal(Km(Wien, StPoelten) * 1000 / GeoServiceStandIn.MetresPerSecond, (waypoints[1].estimatedArrival - departure).Value.TotalSeconds, 2.0);
        }

        [Fact]
        public async Task Speed_limits_follow_the_matched_road_and_the_truck_weight()
        {
            using var client = new SpeedCheckClient(Host.ApiUrl, Host.TokenUrl, "YOUR_CLIENT_ID", "YOUR_CLIENT_SECRET", Id);
            // In Graz, then out of town towards the south.
            var points = new[] { (47.0707, 15.4395), (47.0717, 15.4405), (46.90, 15.50), (46.80, 15.55) }
                .Select(p => new RequestPoint { Latitude = (float)p.Item1, Longitude = (float)p.Item2 }).ToList();

            var car = await client.GetSpeedLimitsAsync(points, MatchRouteAttributes.CarSpeed | MatchRouteAttributes.RoadName | MatchRouteAttributes.AdminNames, null);
            // Four points give three results, each carrying the limit of its matched road.
            Assert.Equal(3, car.Count);
            Assert.Equal(new int?[] { 50, 100, 100 }, car.Select(p => p.SpeedLimit));
            Assert.Equal("Graz town road", car[0].RoadName);
            Assert.Equal(("Graz", "Austria", "AUT"), (car[0].AdminLevels.City, car[0].AdminLevels.Country, car[0].AdminLevels.CountryISO));

            var attributes = MatchRouteAttributes.CarSpeed | MatchRouteAttributes.TruckSpeed;
            // The third argument changes only the out-of-town limit: 12 gives 80 at the third
            // result, while 3.5 keeps it at 100.
            Assert.Equal(80, (await client.GetSpeedLimitsAsync(points, attributes, 12f))[2].SpeedLimit);
            Assert.Equal(100, (await client.GetSpeedLimitsAsync(points, attributes, 3.5f))[2].SpeedLimit);
        }

        [Fact]
        public void Google_geocode_rates_by_location_type_and_an_ambiguous_answer_as_approximate()
        {
            // Reading Host starts the shared host and sets GoogleGeocode's service address.
            // Without this, the static call would not reach that host.
            GC.KeepAlive(Host);
            var graz = GoogleGeocode.FindGeocoordinates("Hauptplatz 1", "8010", "Graz");
            Assert.Equal((Graz.Lat, Graz.Lon, GeoStatus.CalculatedRangeInterpolated), (graz.Latitude, graz.Longitude, graz.Quality));

            // A street answered in a different city is still returned, but rated only approximate.
            Assert.Equal(GeoStatus.CalculatedApproximate, GoogleGeocode.FindGeocoordinates("Hauptplatz 1", "8010", "Wien").Quality);
            Assert.Null(GoogleGeocode.FindGeocoordinates("Nowhere 1"));
        }

        [Fact]
        public void Nominatim_geocode_falls_back_to_the_city_when_the_street_search_fails()
        {
            GC.KeepAlive(Host);
            var exact = OsmGeocode.FindGeocoordinates("Marienplatz 1", "80331", "München");
            Assert.Equal((48.1374, 11.5755, GeoStatus.CalculatedExact), (exact.Latitude, exact.Longitude, exact.Quality));

            // A postcode that does not match makes the street search fail. The city search then
            // gives the same point, rated approximate.
            var city = OsmGeocode.FindGeocoordinates("Marienplatz 1", "99999", "München");
            Assert.Equal((48.1374, 11.5755, GeoStatus.CalculatedApproximate), (city.Latitude, city.Longitude, city.Quality));
        }

        [Fact]
        public async Task A_refused_request_gives_null()
        {
            // A search the service refuses yields null rather than a throw.
            using (var client = Geocoder())
                Assert.Null(await client.GeocodeAsync(""));
            // A route needs more than one point; a single point yields null.
            using (var routing = new RoutingClient(Host.ApiUrl, Host.TokenUrl, "YOUR_CLIENT_ID", "YOUR_CLIENT_SECRET", Id))
                Assert.Null(await routing.GetRouteAsync(new List<Point> { P(Wien) }, new RouteCalculationOptions()));

            // A service that grants this client no token rejects the request.
            using var other = GeoServiceStandIn.Start();
            // This client is built against the second host with a wrong secret, so no token is
            // granted. The second host is disposed through other at the end of the test.
            using var refused = Geocoder("wrong", other);
            Assert.Null(await refused.GeocodeAsync("Graz"));
        }
    }
}
