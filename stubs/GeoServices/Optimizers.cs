// Stands in for the trip optimisation services: ALK's route optimize, Optitool's TSP over GeoJSON
// and Ortec's vehicle routing (post, then poll the result). Each orders the stops nearest-neighbour
// and times them along straight lines at MetresPerSecond.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.Json.Nodes;

namespace GeoServices
{
    public sealed partial class GeoServiceStandIn
    {
        private readonly ConcurrentDictionary<string, string> _ortecResults = new ConcurrentDictionary<string, string>();

        /// <summary>
        /// Method 1 (optimise) keeps the first stop and orders the rest nearest-neighbour; method 2
        /// (ETA) keeps the order. ETAs ("HH:mm") count from the first stop's time window start, adding
        /// each earlier stop's wait time in minutes.
        /// </summary>
        private (int, string, string) Alk(string authorization, JsonNode body)
        {
            if (string.IsNullOrEmpty(authorization))
                return Json(401, new JsonObject { ["Message"] = "Authorization required" });

            var stops = body["Route"]["Stops"].AsArray();
            var points = stops.Select(s => (Num(s["Location"]["Coords"]["Lat"]), Num(s["Location"]["Coords"]["Lon"]))).ToList();
            var order = points.Count == 0 ? new List<int>()
                : (int?)body["Settings"]?["Method"] == 2 ? Enumerable.Range(0, points.Count).ToList()
                : NearestNeighbour(points, 0, null);
            var start = TimeSpan.TryParse(stops.FirstOrDefault()?["TimeWindow"]?["StartTime"]?.ToString(), Inv, out var t) ? t : TimeSpan.Zero;

            var result = new JsonArray();
            double distance = 0, seconds = start.TotalSeconds;
            for (int i = 0; i < order.Count; i++)
            {
                if (i > 0)
                {
                    var leg = DistanceMetres(points[order[i - 1]], points[order[i]]);
                    distance += leg;
                    seconds += leg / MetresPerSecond + 60 * ((int?)stops[order[i - 1]]["WaitTime"] ?? 0);
                }
                result.Add(new JsonObject
                {
                    ["Location"] = stops[order[i]]["Location"].DeepClone(),
                    ["OriginalPosition"] = order[i],
                    ["ETA"] = TimeSpan.FromSeconds(Math.Round(seconds) % 86400).ToString(@"hh\:mm", Inv),
                    ["Distance"] = (distance / 1000).ToString("0.0", Inv),
                    ["TimeWindowMet"] = true,
                    ["SlackTime"] = 0
                });
            }
            return Json(200, new JsonObject
            {
                ["TotalETA"] = result.LastOrDefault()?["ETA"]?.DeepClone(),
                ["TotalDistance"] = (distance / 1000).ToString("0.0", Inv),
                ["Stops"] = result,
                ["RemovedStops"] = new JsonArray()
            });
        }

        /// <summary>
        /// The start feature first, the end feature last, the located others nearest-neighbour in
        /// between; arrival and departure count from the start feature's time window and hold no
        /// time spent at the stops. Features without geometry are left out.
        /// </summary>
        private (int, string, string) Optitool(string geoJson)
        {
            var features = Parse(geoJson)["features"].AsArray().Where(f => f["geometry"] != null).ToList();
            var points = features.Select(f => (Num(f["geometry"]["coordinates"][1]), Num(f["geometry"]["coordinates"][0]))).ToList();
            int? flagged(string flag) => features.FindIndex(f => f["properties"]?[flag]?.ToString() == "true") is var i && i >= 0 ? i : (int?)null;

            var ordered = new JsonArray();
            if (features.Count > 0)
            {
                var first = flagged("start") ?? 0;
                var begin = features[first]["properties"]?["TW"]?[0]?["begin"];
                var time = begin == null ? DateTime.UtcNow
                    : DateTime.Parse(begin.ToString(), Inv, DateTimeStyles.AdjustToUniversal | DateTimeStyles.AssumeUniversal);
                var order = NearestNeighbour(points, first, flagged("end"));
                for (int i = 0; i < order.Count; i++)
                {
                    if (i > 0)
                        time = time.AddSeconds(Math.Round(DistanceMetres(points[order[i - 1]], points[order[i]]) / MetresPerSecond));
                    var feature = features[order[i]].DeepClone();
                    var properties = feature["properties"] as JsonObject ?? new JsonObject();
                    properties["arrival"] = time.ToString("yyyy-MM-dd'T'HH:mm:ss.fff'Z'", Inv);
                    properties["departure"] = properties["arrival"].ToString();
                    properties["seqNo"] = (i + 1).ToString(Inv);
                    feature["properties"] = properties;
                    ordered.Add(feature);
                }
            }
            return Json(200, new JsonObject { ["type"] = "FeatureCollection", ["features"] = ordered });
        }

        /// <summary>
        /// Plans the first route: from its start address through the orders nearest-neighbour (those
        /// at the finish address last) to its finish address. An order starts no earlier than its time
        /// window. Orders at unknown addresses are not planned. Answers with the URI of the result.
        /// </summary>
        private (int, string, string) OrtecPost(string key, JsonNode body)
        {
            if (string.IsNullOrEmpty(key))
                return Json(401, new JsonObject { ["error"] = new JsonObject { ["code"] = "Unauthorized", ["message"] = "an API key is required" } });

            var data = body["data"];
            var addresses = (data?["addresses"]?.AsArray() ?? new JsonArray())
                .ToDictionary(a => a["id"].ToString(), a => (Num(a["lat"]), Num(a["long"])));
            var route = data?["routes"]?.AsArray().FirstOrDefault();
            var startId = route?["startAddressId"]?.ToString();
            var finishId = route?["finishAddressId"]?.ToString() ?? startId;
            var orders = (data?["orders"]?.AsArray() ?? new JsonArray()).ToList();
            if (startId == null || !addresses.ContainsKey(startId) || !addresses.ContainsKey(finishId) || orders.Count == 0)
                return Json(400, new JsonObject { ["requestReference"] = body["requestReference"]?.DeepClone(),
                    ["error"] = new JsonObject { ["code"] = "InvalidRequest", ["message"] = "the request needs a route with known start and finish addresses and at least one order" } });

            var open = orders.Where(o => addresses.ContainsKey(o["addressId"].ToString())).ToList();
            var planned = open.Count;
            var startTime = DateTime.Parse(route["earliestStartDateTime"].ToString(), Inv);
            var time = startTime;
            var here = addresses[startId];
            var stops = new JsonArray();
            double totalDistance = 0, driving = 0, waiting = 0;

            stops.Add(Stop(0, startId, null, "depot", 0, 0, 0, time, time));
            while (open.Count > 0)
            {
                var candidates = open.Where(o => o["addressId"].ToString() != finishId).ToList();
                var next = (candidates.Count > 0 ? candidates : open).OrderBy(o => DistanceMetres(here, addresses[o["addressId"].ToString()])).First();
                open.Remove(next);

                var target = addresses[next["addressId"].ToString()];
                var leg = DistanceMetres(here, target);
                var drive = Math.Round(leg / MetresPerSecond);
                var arrival = time.AddSeconds(drive);
                var from = next["timeWindowFrom"] == null ? arrival : DateTime.Parse(next["timeWindowFrom"].ToString(), Inv);
                var wait = from > arrival ? (from - arrival).TotalSeconds : 0;
                var duration = (int?)next["fixedDurationInSec"] ?? 0;
                time = arrival.AddSeconds(wait + duration);
                here = target;
                totalDistance += leg; driving += drive; waiting += wait;
                stops.Add(Stop(stops.Count, next["addressId"].ToString(), next["id"].ToString(), next["type"]?.ToString() ?? "task", drive, leg, wait, arrival, time, duration));
            }
            var last = DistanceMetres(here, addresses[finishId]);
            var lastDrive = Math.Round(last / MetresPerSecond);
            time = time.AddSeconds(lastDrive);
            totalDistance += last; driving += lastDrive;
            stops.Add(Stop(stops.Count, finishId, null, "depot", lastDrive, last, 0, time, time));

            var id = Guid.NewGuid().ToString("N");
            _ortecResults[id] = new JsonObject
            {
                ["requestReference"] = body["requestReference"]?.DeepClone(),
                ["trackingData"] = new JsonObject { ["serverTrackingId"] = id },
                ["outputPlan"] = new JsonObject
                {
                    ["routes"] = new JsonArray(new JsonObject
                    {
                        ["id"] = route["id"]?.DeepClone(),
                        ["stops"] = stops,
                        ["startDateTime"] = Format(startTime),
                        ["finishDateTime"] = Format(time),
                        ["durationInSec"] = (int)(time - startTime).TotalSeconds,
                        ["drivingTimeInSec"] = (int)driving,
                        ["distance"] = Math.Round(totalDistance / 1000, 3),
                        ["waitingTimeInSec"] = (int)waiting,
                        ["nofStops"] = stops.Count
                    })
                },
                ["notPlannedOrders"] = new JsonObject { ["nofOrders"] = orders.Count - planned }
            }.ToJsonString();

            return Json(202, new JsonObject
            {
                ["requestReference"] = body["requestReference"]?.DeepClone(),
                ["responseUri"] = $"{OrtecHost}/results/{id}",
                ["trackingData"] = new JsonObject { ["serverTrackingId"] = id }
            });
        }

        private static string Format(DateTime time) => time.ToString("yyyy-MM-dd'T'HH:mm:ss", Inv);

        private static JsonObject Stop(int sequence, string addressId, string orderId, string type, double drive, double metres, double wait, DateTime arrival, DateTime departure, int duration = 0) =>
            new JsonObject
            {
                ["addressId"] = addressId,
                ["stopSequence"] = sequence,
                ["type"] = type,
                ["drivingTimeInSec"] = (int)drive,
                ["distance"] = Math.Round(metres / 1000, 3),
                ["waitingTimeInSec"] = (int)wait,
                ["durationInSec"] = duration,
                ["arrivalDateTime"] = Format(arrival),
                ["departureDateTime"] = Format(departure),
                ["orderId"] = orderId
            };

        private (int, string, string) OrtecResult(string id) =>
            _ortecResults.TryGetValue(id, out var result)
                ? (200, "application/json", result)
                : Json(404, new JsonObject { ["error"] = new JsonObject { ["code"] = "NotFound", ["message"] = "no result " + id } });
    }
}
