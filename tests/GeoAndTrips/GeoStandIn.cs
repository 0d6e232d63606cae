/*
 * Starts one shared geo host lazily, on the first read of Host, after switching off telemetry and
 * sending service logs to a temporary folder. It then points every static service address at that
 * host: geocoders, routing, optimisation and the trip optimisers. It also holds the city
 * coordinates the tests use, and Km, the great-circle distance their expected values are computed
 * from.
 */
using Xunit;
using DortaRia.Common.IxvaVan.Geocoding;
using DortaRia.Common.IxvaVan.Optimize;
using DortaRia.Common.IxvaVan.Routing;
using DortaRia.Common.StructuredLogging;
using DortaRia.Common.TripOptimize.AlkOptimization;
using DortaRia.Common.TripOptimize.OptitoolOptimization;
using DortaRia.Common.TripOptimize.OrtecOptimization;
using GeoServices;
using Microsoft.ApplicationInsights.Extensibility;

namespace DortaRia.Tests.GeoAndTrips
{
    // The token cache of the geo clients is one per process, so these tests run one after the other.
    [CollectionDefinition(Name)]
    public class GeoStandIn
    {
        public const string Name = "geo services stand-in";

        /// <summary>
        /// Lazy's default mode runs this factory only once, even when several tests read Host at
        /// the same time.
        /// </summary>
        private static readonly Lazy<GeoServiceStandIn> _host = new(() =>
        {
            // No telemetry leaves the process; the service logs go to a temporary folder.
            TelemetryConfiguration.Active.DisableTelemetry = true;
            LoggerManager.SetServiceInfo(Path.Combine(Path.GetTempPath(), "dortaria-tests"), "GeoAndTrips");

            var host = GeoServiceStandIn.Start();
            GoogleGeocode.ServiceAddress = host.GoogleUrl;
            OsmGeocode.ServiceAddress = host.NominatimUrl;
            // The chained assignment gives the optimise and routing clients the same API endpoint;
            // the next line does the same for the token endpoint.
            OptimizeClient.DefaultApiEndPoint = RoutingClient.DefaultApiEndPoint = host.ApiUrl;
            OptimizeClient.DefaultTokenEndPoint = RoutingClient.DefaultTokenEndPoint = host.TokenUrl;
            AlkOptimizeSettings.ServiceAddress = host.AlkUrl;
            OptitoolOptimizeSettings.ServiceAddress = host.OptitoolUrl;
            OrtecOptimizeSettings.ServiceHost = host.OrtecHost;
            return host;
        });

        public static GeoServiceStandIn Host => _host.Value;

        public static readonly (double Lat, double Lon) Wien = (48.2085, 16.3721), Graz = (47.0707, 15.4395),
            Linz = (48.3059, 14.2862), Salzburg = (47.8095, 13.0550), StPoelten = (48.2047, 15.6256);

        /// <summary>
        /// Haversine on a sphere of radius 6371 km. Worked example, Wien to Graz: h ≈ 0.000129, so
        /// 2 × 6371 × asin(0.01134) ≈ 144.5 km.
        /// </summary>
        public static double Km((double Lat, double Lon) a, (double Lat, double Lon) b)
        {
            double rad(double d) => d * Math.PI / 180;
            var h = Math.Pow(Math.Sin(rad(b.Lat - a.Lat) / 2), 2) + Math.Cos(rad(a.Lat)) * Math.Cos(rad(b.Lat)) * Math.Pow(Math.Sin(rad(b.Lon - a.Lon) / 2), 2);
            return 2 * 6371 * Math.Asin(Math.Sqrt(h));
        }
    }
}
