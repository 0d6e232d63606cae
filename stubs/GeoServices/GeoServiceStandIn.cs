// Stands in for the geo, routing and optimisation web services that the geo service clients
// (DortaRia.Common.IxvaVan) and the trip optimisation (DortaRia.Common.TripOptimize) call: the
// client-credentials token service, the geo API (geocoding, reverse geocoding, routing, waypoint
// sequencing, route matching), Google and Nominatim geocoding, ALK, Optitool and Ortec. It listens on
// 127.0.0.1 and computes every answer from the request: straight-line distances at a fixed speed,
// nearest-neighbour order, places from a small gazetteer (Geocoding.cs).
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.Json.Nodes;
using System.Threading.Tasks;
using System.Web;

namespace GeoServices
{
    public sealed partial class GeoServiceStandIn : IDisposable
    {
        /// <summary>Straight-line travel speed for every route and estimate: 50 km/h.</summary>
        public const double MetresPerSecond = 50 / 3.6;

        private static readonly CultureInfo Inv = CultureInfo.InvariantCulture;
        private static readonly JsonNodeOptions NodeOptions = new JsonNodeOptions { PropertyNameCaseInsensitive = true };

        private readonly HttpListener _listener = new HttpListener();
        private readonly string _clientId;
        private readonly string _clientSecret;
        private readonly ConcurrentDictionary<string, DateTime> _tokens = new ConcurrentDictionary<string, DateTime>();

        public string BaseUrl { get; }
        public string TokenUrl => BaseUrl + "/oauth2/token";
        public string ApiUrl => BaseUrl + "/api";
        public string GoogleUrl => BaseUrl + "/google/xml";
        public string NominatimUrl => BaseUrl + "/nominatim/search";
        public string AlkUrl => BaseUrl + "/alk/route/optimize";
        public string OptitoolUrl => BaseUrl + "/optitool";
        public string OrtecHost => BaseUrl + "/ortec";

        /// <summary>Lifetime of the access tokens the token service hands out.</summary>
        public int TokenLifetimeSeconds { get; set; } = 3600;

        private GeoServiceStandIn(int port, string clientId, string clientSecret)
        {
            _clientId = clientId;
            _clientSecret = clientSecret;
            BaseUrl = $"http://127.0.0.1:{port}";
            _listener.Prefixes.Add(BaseUrl + "/");
            _listener.Start();
            Task.Run(Listen);
        }

        /// <summary>
        /// Starts on the given port (0 picks a free one); the token service accepts the one client given.
        /// </summary>
        public static GeoServiceStandIn Start(int port = 0, string clientId = "YOUR_CLIENT_ID", string clientSecret = "YOUR_CLIENT_SECRET")
        {
            if (port == 0)
            {
                var probe = new TcpListener(IPAddress.Loopback, 0);
                probe.Start();
                port = ((IPEndPoint)probe.LocalEndpoint).Port;
                probe.Stop();
            }
            return new GeoServiceStandIn(port, clientId, clientSecret);
        }

        public void Dispose() => _listener.Close();

        private async Task Listen()
        {
            while (_listener.IsListening)
            {
                HttpListenerContext context;
                try { context = await _listener.GetContextAsync(); }
                catch (Exception) { return; }
                _ = Task.Run(() => Handle(context));
            }
        }

        private void Handle(HttpListenerContext context)
        {
            var request = context.Request;
            var path = request.Url.AbsolutePath.TrimEnd('/');
            var query = request.QueryString;
            string body;
            using (var reader = new StreamReader(request.InputStream, Encoding.UTF8))
                body = reader.ReadToEnd();

            (int status, string type, string text) reply;
            try
            {
                if (path.StartsWith("/api/") && !HasValidToken(request.Headers["Authorization"]))
                    reply = Json(401, new JsonObject { ["error"] = "invalid_token" });
                else if (path == "/oauth2/token") reply = Token(request.Headers["Authorization"], body);
                else if (path == "/api/geolookups") reply = Geocode(query["search"]);
                else if (path == "/api/geolookups/reverse") reply = ReverseGeocode(Num(query["latitude"]), Num(query["longitude"]), (int)Num(query["limit"] ?? "10"));
                else if (path == "/api/routes") reply = Route(Parse(body), query["vehicleType"]);
                else if (path == "/api/routes/hazmat/nospeed") reply = Route(Parse(body)["waypoints"], Parse(body)["options"]?["VehicleType"]?.ToString());
                else if (path == "/api/routes/waypointssequence") reply = Sequence(Parse(body));
                else if (path == "/api/routes/routematching") reply = MatchRoute(Parse(body));
                else if (path == "/google/xml") reply = Google(query["key"], query["address"]);
                else if (path == "/nominatim/search") reply = Nominatim(query);
                else if (path == "/alk/route/optimize") reply = Alk(request.Headers["Authorization"], Parse(body));
                // The Optitool request travels in the path: /TSP&geojson&data=geojson,{json}
                else if (path.StartsWith("/optitool/TSP")) reply = Optitool(HttpUtility.UrlDecode(request.RawUrl.Substring(request.RawUrl.IndexOf("data=geojson,") + 13)));
                else if (path.StartsWith("/ortec/api/") && request.HttpMethod == "POST") reply = OrtecPost(query["key"], Parse(body));
                else if (path.StartsWith("/ortec/results/")) reply = OrtecResult(path.Substring("/ortec/results/".Length));
                else reply = Json(404, new JsonObject { ["error"] = "unknown endpoint " + path });
            }
            catch (Exception ex)
            {
                reply = Json(400, new JsonObject { ["error"] = ex.Message });
            }

            var bytes = Encoding.UTF8.GetBytes(reply.text);
            context.Response.StatusCode = reply.status;
            context.Response.ContentType = reply.type;
            context.Response.ContentLength64 = bytes.Length;
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            context.Response.Close();
        }

        /// <summary>
        /// Client-credentials grant: the client id and secret come in a Basic header.
        /// </summary>
        private (int, string, string) Token(string authorization, string body)
        {
            var form = HttpUtility.ParseQueryString(body);
            string credentials = null;
            // Client credentials are read only from the Basic header. Credentials sent as
            // client_id and client_secret in the form body are refused here with invalid_client,
            // though the OAuth 2 client-credentials standard lets a token service accept them
            // there.
            if (authorization?.StartsWith("Basic ") == true)
                credentials = Encoding.ASCII.GetString(Convert.FromBase64String(authorization.Substring(6)));
            if (form["grant_type"] != "client_credentials" || credentials != _clientId + ":" + _clientSecret)
                return Json(401, new JsonObject { ["error"] = "invalid_client" });

            var token = Guid.NewGuid().ToString("N");
            _tokens[token] = DateTime.UtcNow.AddSeconds(TokenLifetimeSeconds);
            return Json(200, new JsonObject
            {
                ["access_token"] = token,
                ["token_type"] = "Bearer",
                ["expires_in"] = TokenLifetimeSeconds,
                ["scope"] = form["scope"]
            });
        }

        private bool HasValidToken(string authorization)
        {
            return authorization?.StartsWith("Bearer ") == true
                   && _tokens.TryGetValue(authorization.Substring(7).Trim(), out var expires)
                   && expires > DateTime.UtcNow;
        }

        private static (int, string, string) Json(int status, JsonNode node) => (status, "application/json", node.ToJsonString());

        private static JsonNode Parse(string body) => JsonNode.Parse(body, NodeOptions);

        private static double Num(string text) => double.Parse(text, NumberStyles.Float, Inv);

        /// <summary>Reads a number that may come as a JSON number or a string.</summary>
        private static double Num(JsonNode node) => node is JsonValue v && v.TryGetValue(out string s) ? Num(s) : node.GetValue<double>();

        private static (double Lat, double Lon) LatLon(JsonNode point) => (Num(point["latitude"]), Num(point["longitude"]));

        private static double DistanceMetres((double Lat, double Lon) a, (double Lat, double Lon) b)
        {
            const double earthRadius = 6371000;
            double rad(double d) => d * Math.PI / 180;
            var h = Math.Pow(Math.Sin(rad(b.Lat - a.Lat) / 2), 2)
                    + Math.Cos(rad(a.Lat)) * Math.Cos(rad(b.Lat)) * Math.Pow(Math.Sin(rad(b.Lon - a.Lon) / 2), 2);
            return 2 * earthRadius * Math.Asin(Math.Sqrt(h));
        }

        /// <summary>
        /// Visiting order of the points: first, then always the nearest not yet visited; the last
        /// index, when fixed, comes at the end.
        /// </summary>
        private static List<int> NearestNeighbour(IList<(double Lat, double Lon)> points, int first, int? last)
        {
            var order = new List<int> { first };
            var open = Enumerable.Range(0, points.Count).Where(i => i != first && i != last).ToList();
            while (open.Count > 0)
            {
                var here = points[order[^1]];
                var next = open.OrderBy(i => DistanceMetres(here, points[i])).First();
                order.Add(next);
                open.Remove(next);
            }
            if (last.HasValue && last != first)
                order.Add(last.Value);
            return order;
        }
    }
}
