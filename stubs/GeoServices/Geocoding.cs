// Stands in for the geocoding services: the geo API's geolookups (geocode, reverse geocode), Google's
// XML geocoder and Nominatim's search. Places come from a small gazetteer of town centres; a street
// cannot be placed more finely than its town, so a house number counts as interpolated.
using System;
using System.Collections.Specialized;
using System.Linq;
using System.Security;
using System.Text.Json.Nodes;

namespace GeoServices
{
    public sealed partial class GeoServiceStandIn
    {
        private sealed record Place(string City, string PostCode, string State, string Country, string Iso, double Lat, double Lon)
        {
            public (double Lat, double Lon) Position => (Lat, Lon);
            public string Label => $"{PostCode} {City}, {Country}";
        }

        private static readonly Place[] Places =
        {
            new Place("Wien", "1010", "Wien", "Austria", "AUT", 48.2085, 16.3721),
            new Place("Graz", "8010", "Steiermark", "Austria", "AUT", 47.0707, 15.4395),
            new Place("Linz", "4020", "Oberösterreich", "Austria", "AUT", 48.3059, 14.2862),
            new Place("Salzburg", "5020", "Salzburg", "Austria", "AUT", 47.8095, 13.0550),
            new Place("Innsbruck", "6020", "Tirol", "Austria", "AUT", 47.2692, 11.4041),
            new Place("München", "80331", "Bayern", "Germany", "DEU", 48.1374, 11.5755),
            new Place("Berlin", "10115", "Berlin", "Germany", "DEU", 52.5321, 13.3849),
            new Place("Zürich", "8001", "Zürich", "Switzerland", "CHE", 47.3717, 8.5423),
        };

        /// <summary>Distance from a town centre within which a point counts as inside the town.</summary>
        private const double TownRadiusMetres = 5000;

        private static Place NearestPlace((double Lat, double Lon) point) =>
            Places.OrderBy(p => DistanceMetres(point, p.Position)).First();

        private static bool Mentions(string text, string word) =>
            !string.IsNullOrEmpty(word) && text.Split(new[] { ' ', ',' }, StringSplitOptions.RemoveEmptyEntries)
                .Any(t => string.Equals(t, word, StringComparison.OrdinalIgnoreCase));

        /// <summary>
        /// Free-text search "street,zip city,country": the places whose town or postal code it names,
        /// with how finely it was matched (house number, street or town).
        /// </summary>
        private static (Place place, string level, bool cityMatched, bool postCodeMatched)[] Search(string search)
        {
            if (string.IsNullOrWhiteSpace(search))
                throw new ArgumentException("search is empty");
            var parts = search.Split(',');
            var places = Places.Where(p => Mentions(search, p.City) || Mentions(search, p.PostCode)).ToArray();
            // A first part that names no town is the street.
            var street = parts.Length > 1 && !places.Any(p => Mentions(parts[0], p.City) || Mentions(parts[0], p.PostCode)) ? parts[0] : null;
            var level = street == null ? "city" : street.Any(char.IsDigit) ? "houseNumber" : "street";
            return places.Select(p => (p, level, Mentions(search, p.City), Mentions(search, p.PostCode))).ToArray();
        }

        private (int, string, string) Geocode(string search)
        {
            var results = new JsonArray();
            foreach (var (place, level, cityMatched, postCodeMatched) in Search(search))
            {
                results.Add(new JsonObject
                {
                    ["latitude"] = place.Lat,
                    ["longitude"] = place.Lon,
                    ["label"] = search,
                    ["matchLevel"] = level,
                    ["matchType"] = level == "houseNumber" ? "interpolated" : null,
                    ["matchQuality"] = new JsonObject
                    {
                        ["City"] = cityMatched ? 1 : 0,
                        ["PostalCode"] = postCodeMatched ? 1 : 0,
                        ["HouseNumber"] = level == "houseNumber" ? 1 : null,
                        ["Street"] = new JsonArray(level == "city" ? 0 : 1)
                    }
                });
            }
            return Json(200, results);
        }

        /// <summary>
        /// The towns within 50 km of the point, each with its distance in metres.
        /// </summary>
        private (int, string, string) ReverseGeocode(double latitude, double longitude, int limit)
        {
            var results = new JsonArray();
            foreach (var place in Places.Where(p => DistanceMetres((latitude, longitude), p.Position) < 50000).Take(limit))
            {
                results.Add(new JsonObject
                {
                    ["Distance"] = Math.Round(DistanceMetres((latitude, longitude), place.Position), 1),
                    ["Location"] = new JsonObject
                    {
                        ["Address"] = new JsonObject
                        {
                            ["Label"] = place.Label,
                            ["PostalCode"] = place.PostCode,
                            ["City"] = place.City,
                            ["State"] = place.State,
                            ["Country"] = place.Iso
                        }
                    }
                });
            }
            var views = results.Count == 0 ? new JsonArray() : new JsonArray(new JsonObject { ["Result"] = results });
            return Json(200, new JsonObject { ["Response"] = new JsonObject { ["View"] = views } });
        }

        private (int, string, string) Google(string key, string address)
        {
            if (string.IsNullOrEmpty(key))
                return (200, "application/xml", "<GeocodeResponse><status>REQUEST_DENIED</status></GeocodeResponse>");

            var matches = Search(address);
            // Each result carries only formatted_address and geometry, and formatted_address
            // echoes the request; Google's geocoder instead returns its own formatted address of
            // the found place, along with address components, types and a place id. This stub also
            // never gives the ROOFTOP location type, which Google uses for precisely placed
            // addresses.
            var results = string.Concat(matches.Select(m =>
                "<result><formatted_address>" + SecurityElement.Escape(address) + "</formatted_address><geometry><location>" +
                $"<lat>{m.place.Lat.ToString(Inv)}</lat><lng>{m.place.Lon.ToString(Inv)}</lng></location><location_type>" +
                (m.level == "houseNumber" ? "RANGE_INTERPOLATED" : m.level == "street" ? "GEOMETRIC_CENTER" : "APPROXIMATE") +
                "</location_type></geometry></result>"));
            var status = matches.Length == 0 ? "ZERO_RESULTS" : "OK";
            return (200, "application/xml", $"<GeocodeResponse><status>{status}</status>{results}</GeocodeResponse>");
        }

        /// <summary>
        /// Free text (q) or structured search; a structured search finds a town only when every
        /// field given (city, postal code, country) belongs to it.
        /// </summary>
        private (int, string, string) Nominatim(NameValueCollection query)
        {
            bool fits(string value, params string[] names) =>
                string.IsNullOrEmpty(value) || names.Any(n => string.Equals(n, value, StringComparison.OrdinalIgnoreCase));

            var echo = query["q"] ?? string.Join(", ", new[] { query["street"], query["postalcode"], query["city"], query["country"] }.Where(s => !string.IsNullOrEmpty(s)));
            var places = query["q"] != null
                ? Search(query["q"]).Select(m => m.place)
                : string.IsNullOrEmpty(query["city"]) && string.IsNullOrEmpty(query["postalcode"])
                    ? Enumerable.Empty<Place>()
                    : Places.Where(p => fits(query["city"], p.City) && fits(query["postalcode"], p.PostCode) && fits(query["country"], p.Country, p.Iso));
            var limit = int.TryParse(query["limit"], out var l) ? l : 10;

            // Here place_id is the result's position in this list, and display_name echoes the
            // query. Nominatim instead gives OpenStreetMap-based ids and the found place's full
            // address, plus attributes such as osm_type, osm_id, class and boundingbox, which this
            // stub leaves out.
            var xml = string.Concat(places.Take(limit).Select((p, i) =>
                $"<place place_id=\"{i + 1}\" lat=\"{p.Lat.ToString(Inv)}\" lon=\"{p.Lon.ToString(Inv)}\" display_name=\"{SecurityElement.Escape(echo)}\"/>"));
            return (200, "application/xml", $"<searchresults querystring=\"{SecurityElement.Escape(echo)}\">{xml}</searchresults>");
        }
    }
}
