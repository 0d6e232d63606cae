/*
 * Matches GPS request points to road links through a remote route-matching API and works out a
 * speed limit, road name, toll flag and admin areas for each point. GetSpeedLimitsAsync sends the
 * points in batches of 5,000 through MatchRouteAsync, which posts to the endpoint using the
 * request and telemetry helpers inherited from ClientBase. It then turns each returned route link
 * into a RoadLink by parsing the link's shape string and attribute lists. Each request point is
 * matched to the nearest link within 0.05 km, as measured by GetDistanceKm and ranked with a
 * bearing penalty, and that link's direction-dependent limit is read. The flags passed to
 * GetAttributes decide which attribute groups the service returns, and so which RoadLink fields
 * get filled.
 */
using Flurl.Http;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Security.Authentication;
using System.Threading.Tasks;
using DortaRia.Common.IxvaVan.SpeedCheck.Models;

namespace DortaRia.Common.IxvaVan.SpeedCheck
{
    /// <summary>
    /// Holds no fields of its own, so every call takes its endpoints, credentials and telemetry
    /// from the base class.
    /// </summary>
    public class SpeedCheckClient : ClientBase
    {
        /// <summary>
        /// Uses fixed API and token endpoints and fixed client credentials; only the telemetry
        /// identifier comes from the caller.
        /// </summary>
        public SpeedCheckClient(ApplicationInsightsIdentifier applicationInsightsIdentifier) : base(
           "https://geo-service.example/api",
           "https://identity.example/oauth2/v1/token",
           "YOUR_CLIENT_ID",
           "YOUR_CLIENT_SECRET",
           applicationInsightsIdentifier
           )
        {
        }

        /// <summary>
        /// Passes every endpoint and credential through to ClientBase, for callers that configure
        /// the service themselves.
        /// </summary>
        public SpeedCheckClient(
           string apiEndPoint,
           string tokenEndpoint,
           string clientId,
           string clientSecret,
           ApplicationInsightsIdentifier applicationInsightsIdentifier) : base(apiEndPoint, tokenEndpoint, clientId, clientSecret, applicationInsightsIdentifier)
        {
        }

        /// <summary>
        /// Sends one batch to the routematching endpoint and returns the deserialized response. The
        /// vehicle is always "car", and the attribute list is built from the flags. A request error
        /// is tracked and rethrown, so the caller's batching loop stops at the first failed batch.
        /// </summary>
        private async Task<MatchRouteResult> MatchRouteAsync(List<RequestPoint> points, MatchRouteAttributes matchRouteAttributes, float? truckWeight)
        {
            // For CarSpeed|RoadName this gives the speed-limit group and the road-name group
            // separated by one comma; no flags give an empty string.
            string attributes = string.Join(",", GetAttributes(matchRouteAttributes));
            var cancellationToken = new System.Threading.CancellationToken();
            IFlurlRequest request = await GetFlurlRequestAsync("routes/routematching", cancellationToken);

            // OfType keeps only the entries that are Point instances, so anything else in the list
            // is left out of the request.
            var matchRouteRequest = new MatchRouteRequest()
            {
                coordinates = points.OfType<Point>().ToList(),
                vehicle = "car",
                attributes = attributes
            };

            MatchRouteResult result = null;
            try
            {
                result = await request
                   .PostJsonAsync(matchRouteRequest, cancellationToken)
                   .ReceiveJson<MatchRouteResult>();
            }
            catch (Exception e)
            {
                // A failed request is tracked, recorded as an unsuccessful event and rethrown to
                // the caller.
                TrackException(e);
                TrackEvent(nameof(MatchRouteAsync), false);
                throw;
            }

            // Success here means the response holds at least one route link; a null response
            // counts as a failure.
            TrackEvent(nameof(MatchRouteAsync), result?.RouteLinks.Any() ?? false);

            return result;
        }

        /// <summary>
        /// Returns one ResultPoint per request point except the last, because each point uses its
        /// successor for a bearing. An empty list makes no service call, and a single point is
        /// still sent to the service but yields an empty list.
        /// </summary>
        public async Task<List<ResultPoint>> GetSpeedLimitsAsync(List<RequestPoint> requestPoints, MatchRouteAttributes matchRouteAttributes, float? truckWeight)
        {
            var telemetryContext = $"{requestPoints.Count} request points with [{matchRouteAttributes}] for truck weight [{truckWeight}]";
            // The telemetry operation is disposed when the block exits, including when a batch
            // throws.
            using (StartTelemetryOperation(nameof(GetSpeedLimitsAsync), telemetryContext))
            {
                // operations in PELBENEX are limited to 5,000
                List<RequestPoint> remaining = requestPoints.ToList();
                List<RouteLink> routeLinks = new List<RouteLink>();
                // Example: 12,000 points make three calls of 5,000, 5,000 and 2,000 points, and
                // their links are concatenated in order; links are not de-duplicated across
                // batches.
                while (remaining.Any())
                {
                    var result = await MatchRouteAsync(remaining.Take(5000).ToList(), matchRouteAttributes, truckWeight);
                    // skip if 5,000 otherwise skip over the top
                    remaining = remaining.Skip(5000).ToList();
                    routeLinks.AddRange(result.RouteLinks);
                }

                // Missing attribute groups become null limits, an empty road name, false for the
                // toll flag and null admin levels.
                List<RoadLink> roadLinks = routeLinks.Select(d =>
                {
                    List<Point> points = ParseShapePoints(d.shape).ToList();

                    var attributes = d.attributes;

                    int? fromRefSpeedLimit =
                        SafeParse(attributes?.SPEED_LIMITS_FCN?.FirstOrDefault()?.FROM_REF_SPEED_LIMIT);
                    int? toRefSpeedLimit =
                        SafeParse(attributes?.SPEED_LIMITS_FCN?.FirstOrDefault()?.TO_REF_SPEED_LIMIT);

                    // GetTruckSpeedLimits is an iterator, so its parsing runs when the sequence is
                    // enumerated rather than at this point.
                    IEnumerable<TruckSpeedLimit> truckSpeedLimits = GetTruckSpeedLimits(d
                        .attributes
                        ?.TRUCK_SPEED_LIMITS_FCN);
                    var roadName = FixName(attributes?.ROAD_NAME_FCN?.FirstOrDefault()?.NAMES);
                    // Any entry in the toll group marks the link as toll, whatever its feature
                    // type.
                    bool isTollLink = attributes?.TOLL_LINK_FCN?.Any() == true;

                    var roadAdminLevels = attributes?.ROAD_ADMIN_NAMES_FCN?.FirstOrDefault();
                    var roadAdmin = attributes?.ROAD_ADMIN_FCN?.FirstOrDefault();
                    return new RoadLink(
                        points, 
                        fromRefSpeedLimit, 
                        toRefSpeedLimit, 
                        truckSpeedLimits, 
                        roadName, 
                        isTollLink, 
                        GetAdminLevels(roadAdminLevels, roadAdmin));
                }).ToList();

                var resultPoints = new List<ResultPoint>();
                // The loop stops one short of the end, so the last request point never gets a
                // ResultPoint.
                for (int i = 0; i < requestPoints.Count - 1; i++)
                {
                    RequestPoint point = requestPoints[i];

                    RequestPoint next = requestPoints[i + 1];

                    // A bearing supplied with the point takes priority; otherwise the bearing runs
                    // from this point to the next one.
                    float drivingBearing = point.Bearing ?? Bearing.CalculateBearing(point.Latitude, point.Longitude, next.Latitude, next.Longitude);

                    // Candidates are links closer than 0.05 by GetDistanceKm, ranked by
                    // GetWeightedDistance so that a link pointing the same way can beat a slightly
                    // nearer crossing one. Example: a link 0.020 km away and 20° off scores 0.022,
                    // which beats a link 0.021 km away and 90° off at 0.030. With no candidate,
                    // the point is left unmatched.
                    var matchedLink = roadLinks
                            .Select(d => new
                            {
                                dist = d.GetDistanceKm(point),
                                roadLink = d
                            })
                            .Where(d => d.dist < 0.05)
                            .OrderBy(d => GetWeightedDistance(drivingBearing, d.roadLink.GeoBearing, d.dist))
                            .Select(d => d.roadLink)
                            .FirstOrDefault();

                    int ? selectedSpeedLimit = null;

                    if (matchedLink != null)
                    {
                        double roadBearing = matchedLink.GeoBearing;
                        double angleDiff = Math.Abs(roadBearing - drivingBearing);
                        // Bearings that differ by 90 to 270 degrees count as opposite; for
                        // example, a road at 10° and driving at 200° differ by 190.
                        bool opposite = angleDiff >= 90 && angleDiff <= 270;

                        // The flag passed to GetSpeedLimit depends on both the road's half of the
                        // compass and the opposite test. Road 10° and driving 20° give true; road
                        // 10° and driving 200° give false; road 180° and driving 0° give true.
                        if (roadBearing < 90 || roadBearing > 270)
                        {
                            selectedSpeedLimit = opposite
                                ? matchedLink.GetSpeedLimit(false, truckWeight, point.LocalDateDime)
                                : matchedLink.GetSpeedLimit(true, truckWeight, point.LocalDateDime);
                        }
                        else
                        {
                            selectedSpeedLimit = opposite
                                ? matchedLink.GetSpeedLimit(true, truckWeight, point.LocalDateDime)
                                : matchedLink.GetSpeedLimit(false, truckWeight, point.LocalDateDime);
                        }
                    }

                    // Unmatched points are still returned, with a null limit, null road name, null
                    // admin levels and false for toll.
                    resultPoints.Add(new ResultPoint(point, selectedSpeedLimit, matchedLink?.RoadName, matchedLink?.IsTollRoad ?? false, matchedLink?.AdminLevels));
                }

                // Success means at least one result point. For a non-empty input, the recorded
                // response count is one less than the request count.
                TrackEvent(nameof(GetSpeedLimitsAsync), resultPoints.Any(), new Dictionary<string, double>
                {
                    {ApplicationInsightsMetrics.RequestCount, requestPoints.Count },
                    {ApplicationInsightsMetrics.ResponseCount, resultPoints.Count }
                });

                return resultPoints;
            };
        }

        /// <summary>
        /// Yields nothing for a null or empty list. Otherwise each entry yields one
        /// TruckSpeedLimit, with unparseable numbers as null, a sequence number of 0 when missing,
        /// and Trailer true only for exactly "Y".
        /// </summary>
        private IEnumerable<TruckSpeedLimit> GetTruckSpeedLimits(List<TRUCKSPEEDLIMITSFCN> roadTruckSpeedLimits)
        {
            if (roadTruckSpeedLimits == null)
            {
                yield break;
            }
            if (!roadTruckSpeedLimits.Any())
            {
                yield break;
            }

            foreach (var tsls in roadTruckSpeedLimits)
            {
                ParseTruckSpeedLimitTimes(tsls.DATE_TIMES, out TimeSpan? from, out TimeSpan? to);
                yield return new TruckSpeedLimit()
                {
                    SequenceNumber = SafeParse(tsls.SEQ_NUM) ?? 0,
                    VehicleType = tsls.VEHICLE_TYPES,
                    SpeedLimitTo = SafeParse(tsls.TO_REF_SPEED_LIMIT),
                    SpeedLimitFrom = SafeParse(tsls.FROM_REF_SPEED_LIMIT),
                    MaxWeight = SafeParseFloat(tsls.MAX_WEIGHT),
                    MinWeight = SafeParseFloat(tsls.MIN_WEIGHT),
                    Trailer = tsls.TRAILER == "Y",
                    From = from,
                    To = to
                };
            }        
        }

        /// <summary>
        /// Maps each set flag to the attribute-group selector the service expects, in a fixed
        /// order. AdminNames requests both the admin-names and admin-codes groups in one entry, and
        /// GetAdminLevels needs both.
        /// </summary>
        private static IEnumerable<string> GetAttributes(MatchRouteAttributes matchRouteAttributes)
        {
            if (matchRouteAttributes.HasFlag(MatchRouteAttributes.CarSpeed))
            {
                yield return "SPEED_LIMITS_FCn(FROM_REF_SPEED_LIMIT,TO_REF_SPEED_LIMIT)";
            }
            
            if (matchRouteAttributes.HasFlag(MatchRouteAttributes.TruckSpeed))
            {
                yield return "TRUCK_SPEED_LIMITS_FCn(*)";
            }

            if (matchRouteAttributes.HasFlag(MatchRouteAttributes.RoadType))
            {
                yield return "TOLL_LINK_FCn(TOLL_FEATURE_TYPE)";
            }

            if (matchRouteAttributes.HasFlag(MatchRouteAttributes.RoadName))
            {
                yield return "ROAD_NAME_FCn(NAMES)";
            }

            if (matchRouteAttributes.HasFlag(MatchRouteAttributes.AdminNames))
            {
                yield return "ROAD_ADMIN_NAMES_FCn(COUNTRY_NAMES,ORDER1_NAMES,ORDER2_NAMES,ORDER8_NAMES,BUILTUP_NAMES),ROAD_ADMIN_FCn(ISO_COUNTRY_CODE,POSTAL_CODES)";
            }
        }

        private static IEnumerable<Point> ParseShapePoints(string pointsString)
        {
            // Tokens are read in pairs, the first as latitude and the second as longitude: "52.5
            // 13.4 52.6 13.5" gives two points, and an odd trailing token is ignored. A
            // non-numeric token makes float.Parse throw, which ends the whole call.
            string[] coords = pointsString.Split(' ');
            for (int i = 1; i < coords.Length; i = i + 2)
            {
                // make sure this is not culture dependent 
                float lat = float.Parse(coords[i - 1], NumberStyles.Float, CultureInfo.InvariantCulture);
                float lon = float.Parse(coords[i], NumberStyles.Float, CultureInfo.InvariantCulture);
                yield return new Point()
                {
                    Latitude = lat,
                    Longitude = lon
                };
            }
        }

        /// <summary>
        /// Null, empty or non-integer text gives null instead of throwing, so absent attribute
        /// values become absent limits.
        /// </summary>
        private static int? SafeParse(string str)
        {
            if (int.TryParse(str, out int result))
            {
                return result;
            }

            return null;
        }

        /// <summary>
        /// The invariant culture means a decimal point is read the same way on every machine;
        /// unparseable text gives null.
        /// </summary>
        private static float? SafeParseFloat(string str)
        {
            if (float.TryParse(str, NumberStyles.Float, CultureInfo.InvariantCulture, out float result))
            {
                return result;
            }

            return null;
        }

        /// <summary>
        /// Both outputs stay null unless there are at least seven colon-separated tokens and both
        /// time tokens parse as hhmm; "0000" gives 00:00 and "1300" gives 13:00.
        /// </summary>
        private static void ParseTruckSpeedLimitTimes(string str, out TimeSpan? from, out TimeSpan? to)
        {
            from = null;
            to = null;
            if (!string.IsNullOrWhiteSpace(str))
            {
                var tokens = str.Split(':');
                if (tokens.Length >= 7)
                {
                    // e.g. 4:2:0:2:3:0000:1300, the sixth and seventh tokens are the from and to times
                    if (TimeSpan.TryParseExact(tokens[5], "hhmm", CultureInfo.InvariantCulture, out TimeSpan fromTime) &&
                       TimeSpan.TryParseExact(tokens[6], "hhmm", CultureInfo.InvariantCulture, out TimeSpan toTime))
                    {
                        from = fromTime;
                        to = toTime;
                    }
                }
            }
        }

        /// <summary>
        /// Needs both the names record and the codes record; if either is missing, the whole result
        /// is null rather than partly filled.
        /// </summary>
        private static AdminLevels GetAdminLevels(ROADADMINNAMESFCN roadAdminLevels, ROADADMINFCN roadAdmin)
        {
            if (roadAdminLevels == null || roadAdmin == null)
            {
                return null;
            }

            return new AdminLevels
            {
                CountryISO = roadAdmin.ISO_COUNTRY_CODE,
                PostCode = roadAdmin.POSTAL_CODES,
                City = FixName(roadAdminLevels.BUILTUP_NAMES),
                Country = FixName(roadAdminLevels.COUNTRY_NAMES),
                State = FixName(roadAdminLevels.ORDER1_NAMES),
                County = FixName(roadAdminLevels.ORDER2_NAMES),
                Municipal = FixName(roadAdminLevels.ORDER8_NAMES)
            };
        }

        /// <summary>
        /// Null becomes an empty string. Only the text before the first \x1E separator is kept, and
        /// its first trimLength characters are dropped: "ABCDEMain St" becomes "Main St", while a
        /// name of five characters or fewer comes back unchanged.
        /// </summary>
        private static string FixName(string name, int trimLength = 5)
        {
            if (name == null)
            {
                return String.Empty;
            }

            name = name.Split('\x1E')[0];
            if (name.Length > trimLength)
            {
                return name.Substring(trimLength, name.Length - trimLength);
            }
            return name;
        }

        /// <summary>
        /// Folding the difference into 0 to 180 makes bearings on either side of north compare as
        /// close. Example: driving 10° and road 350° give a raw difference of 340, folded to 20, so
        /// a link 0.02 km away scores 0.022.
        /// </summary>
        private static double GetWeightedDistance(double drivingBearing, double roadBearing, double distanceKm)
        {
            // each degree of bearing difference adds 0.0001km
            double diff = Math.Abs(roadBearing - drivingBearing);
            if (diff > 180)
            {
                diff = (360 - diff);
            }
            return distanceKm + (diff * 0.0001);
        }

        /// <summary>
        /// Builds a GPX 1.0 document with one track per link, each named by its index, the raw
        /// from/to speed-limit strings and admin names; missing admin names leave just " - ".
        /// Shapes are parsed as in GetSpeedLimitsAsync, so a bad shape token throws here as well.
        /// </summary>
        public static string CreateDebugGPX(List<RouteLink> links)
        {
            return $@"<?xml version=""1.0""?>
                    <gpx version=""1.0""
                    xmlns:xsi=""http://www.w3.org/2001/XMLSchema-instance""
                    xmlns=""http://www.topografix.com/GPX/1/0""
                    xsi:schemaLocation=""http://www.topografix.com/GPX/1/0 http://www.topografix.com/GPX/1/0/gpx.xsd"">
                      {string.Join(Environment.NewLine, links.Select((d, index) =>
                      {
                          List<Point> points = ParseShapePoints(d.shape).ToList();

                          Attributes attributes = d.attributes;

                          string fromRefSpeedLimit = attributes?.SPEED_LIMITS_FCN?.FirstOrDefault()?.FROM_REF_SPEED_LIMIT;
                          string toRefSpeedLimit = attributes?.SPEED_LIMITS_FCN?.FirstOrDefault()?.TO_REF_SPEED_LIMIT;
                          var admin = attributes?.ROAD_ADMIN_NAMES_FCN?.FirstOrDefault()?.ORDER1_NAMES +
                          " - " +
                          attributes?.ROAD_ADMIN_NAMES_FCN?.FirstOrDefault()?.BUILTUP_NAMES;

                          return CreateDebugTRK(points, fromRefSpeedLimit, toRefSpeedLimit, index, admin);
                      }))}
                    </gpx>";
        }

        /// <summary>
        /// Writes one trk element whose single segment lists the points in shape order as trkpt
        /// elements.
        /// </summary>
        private static string CreateDebugTRK(List<Point> points, string from, string to, int index, string admin)
        {
            return $@"<trk>
                        <name>[{index}] From: {from} To: {to} {Environment.NewLine}{admin}</name>
                        <trkseg>
                            {string.Join(Environment.NewLine, points.Select(d => { return $@"<trkpt lat=""{d.Latitude}"" lon=""{d.Longitude}"" />"; }))}                          
                        </trkseg>
                      </trk>";
        }
    }
}
