// Stands in for the geo API's routing services: routes (plain and hazmat), waypoint sequencing and
// route matching with speed limits. Roads are straight lines between the given points driven at
// MetresPerSecond; road attributes follow from the nearest town of the gazetteer (inside a town
// 50 km/h, outside 100 km/h, 80 km/h for trucks over 7.5 t, toll outside towns).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.Json.Nodes;
using System.Text.RegularExpressions;

namespace GeoServices
{
    public sealed partial class GeoServiceStandIn
    {
        private static JsonObject PointJson((double Lat, double Lon) p) => new JsonObject { ["latitude"] = p.Lat, ["longitude"] = p.Lon };

        private (int, string, string) Route(JsonNode waypoints, string vehicleType)
        {
            var points = waypoints.AsArray().Select(LatLon).ToList();
            if (points.Count < 2)
                throw new ArgumentException("a route needs at least two waypoints");

            var legs = new JsonArray();
            int distance = 0, time = 0;
            for (int i = 1; i < points.Count; i++)
            {
                var length = (int)Math.Round(DistanceMetres(points[i - 1], points[i]));
                var travelTime = (int)Math.Round(length / MetresPerSecond);
                distance += length;
                time += travelTime;
                legs.Add(new JsonObject { ["length"] = length, ["travelTime"] = travelTime });
            }

            var route = new JsonObject
            {
                ["waypoint"] = new JsonArray(points.Select(p => (JsonNode)new JsonObject { ["originalPosition"] = PointJson(p), ["mappedPosition"] = PointJson(p) }).ToArray()),
                ["mode"] = new JsonObject { ["type"] = "fastest", ["transportModes"] = new JsonArray(vehicleType) },
                ["shape"] = new JsonArray(points.Select(p => (JsonNode)$"{p.Lat.ToString(Inv)},{p.Lon.ToString(Inv)}").ToArray()),
                ["leg"] = legs,
                ["summary"] = new JsonObject { ["distance"] = distance, ["travelTime"] = time, ["baseTime"] = time, ["trafficTime"] = time }
            };
            return Json(200, new JsonObject { ["response"] = new JsonObject { ["route"] = new JsonArray(route) } });
        }

        /// <summary>
        /// Orders the via points nearest-neighbour between start and end; ids are "start",
        /// "destinationN" (N = index in the request's via points) and "end". Times start at the
        /// departure and hold no time spent at the stops.
        /// </summary>
        private (int, string, string) Sequence(JsonNode body)
        {
            var via = body["wayPoints"]?.AsArray() ?? new JsonArray();
            var points = new List<(double Lat, double Lon)> { LatLon(body["start"]) };
            points.AddRange(via.Select(LatLon));
            points.Add(LatLon(body["end"]));
            var departure = DateTime.ParseExact(body["departure"].ToString(), "yyyy-MM-ddTHH:mm:ssZ", Inv,
                DateTimeStyles.AssumeUniversal | DateTimeStyles.AdjustToUniversal);

            var waypoints = new JsonArray();
            double distance = 0;
            var order = NearestNeighbour(points, 0, points.Count - 1);
            for (int i = 0; i < order.Count; i++)
            {
                if (i > 0)
                    distance += DistanceMetres(points[order[i - 1]], points[order[i]]);
                var eta = departure.AddSeconds(Math.Round(distance / MetresPerSecond)).ToString("yyyy-MM-ddTHH:mm:ssZ", Inv);
                waypoints.Add(new JsonObject
                {
                    ["id"] = order[i] == 0 ? "start" : order[i] == points.Count - 1 ? "end" : "destination" + (order[i] - 1),
                    ["lat"] = points[order[i]].Lat,
                    ["lng"] = points[order[i]].Lon,
                    ["sequence"] = i,
                    ["estimatedArrival"] = eta,
                    ["estimatedDeparture"] = eta
                });
            }
            var result = new JsonObject { ["distance"] = Math.Round(distance), ["time"] = Math.Round(distance / MetresPerSecond), ["waypoints"] = waypoints };
            return Json(200, new JsonObject { ["results"] = new JsonArray(result) });
        }

        /// <summary>
        /// One road link per pair of consecutive points, with the attribute groups the request names.
        /// </summary>
        private (int, string, string) MatchRoute(JsonNode body)
        {
            var points = body["coordinates"].AsArray().Select(LatLon).ToList();
            if (points.Count == 0)
                throw new ArgumentException("no coordinates");
            // "SPEED_LIMITS_FCn(...),ROAD_NAME_FCn(NAMES)" names the groups SPEED_LIMITS and ROAD_NAME.
            var wanted = Regex.Matches(body["attributes"]?.ToString() ?? string.Empty, @"(\w+)_FCn\(").Select(m => m.Groups[1].Value).ToHashSet();

            var links = new JsonArray();
            double fromStart = 0;
            for (int i = 1; i < points.Count; i++)
            {
                var length = DistanceMetres(points[i - 1], points[i]);
                var middle = ((points[i - 1].Lat + points[i].Lat) / 2, (points[i - 1].Lon + points[i].Lon) / 2);
                var place = NearestPlace(middle);
                var inTown = DistanceMetres(middle, place.Position) < TownRadiusMetres;
                var limit = (inTown ? 50 : 100).ToString(Inv);
                string name(string n) => "ENGBN" + n;

                var attributes = new JsonObject();
                if (wanted.Contains("SPEED_LIMITS"))
                    attributes["SPEED_LIMITS_FCN"] = new JsonArray(new JsonObject { ["FROM_REF_SPEED_LIMIT"] = limit, ["TO_REF_SPEED_LIMIT"] = limit });
                if (wanted.Contains("TRUCK_SPEED_LIMITS"))
                    attributes["TRUCK_SPEED_LIMITS_FCN"] = inTown ? new JsonArray() : new JsonArray(new JsonObject
                    {
                        ["SEQ_NUM"] = "1", ["ISO_COUNTRY_CODE"] = place.Iso, ["VEHICLE_TYPES"] = "truck", ["MIN_WEIGHT"] = "7.5",
                        ["FROM_REF_SPEED_LIMIT"] = "80", ["TO_REF_SPEED_LIMIT"] = "80", ["TRAILER"] = "N"
                    });
                if (wanted.Contains("TOLL_LINK"))
                    attributes["TOLL_LINK_FCN"] = inTown ? new JsonArray() : new JsonArray(new JsonObject { ["TOLL_FEATURE_TYPE"] = "1" });
                if (wanted.Contains("ROAD_NAME"))
                    attributes["ROAD_NAME_FCN"] = new JsonArray(new JsonObject { ["NAMES"] = name(inTown ? place.City + " town road" : "Road near " + place.City) });
                if (wanted.Contains("ROAD_ADMIN_NAMES"))
                    attributes["ROAD_ADMIN_NAMES_FCN"] = new JsonArray(new JsonObject
                    {
                        ["COUNTRY_NAMES"] = name(place.Country), ["ORDER1_NAMES"] = name(place.State), ["ORDER2_NAMES"] = name(place.State),
                        ["ORDER8_NAMES"] = name(place.City), ["BUILTUP_NAMES"] = inTown ? name(place.City) : null
                    });
                if (wanted.Contains("ROAD_ADMIN"))
                    attributes["ROAD_ADMIN_FCN"] = new JsonArray(new JsonObject { ["ISO_COUNTRY_CODE"] = place.Iso, ["POSTAL_CODES"] = place.PostCode });

                links.Add(new JsonObject
                {
                    ["linkId"] = i,
                    ["functionalClass"] = inTown ? 4 : 2,
                    ["confidence"] = 1.0,
                    ["shape"] = $"{points[i - 1].Lat.ToString(Inv)} {points[i - 1].Lon.ToString(Inv)} {points[i].Lat.ToString(Inv)} {points[i].Lon.ToString(Inv)}",
                    ["attributes"] = attributes,
                    ["mSecToReachLinkFromStart"] = (int)(fromStart / MetresPerSecond * 1000),
                    ["linkLength"] = Math.Round(length, 1)
                });
                fromStart += length;
            }
            return Json(200, new JsonObject { ["RouteLinks"] = links });
        }
    }
}
