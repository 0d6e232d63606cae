/*
 * Wraps a geocoding REST service, using the GetFlurlRequestAsync, TrackEvent and TrackException
 * helpers of ClientBase. GeocodeAsync turns a search string into coordinates, with a quality grade
 * that GetGeoStatus derives from the first match. ReverseGeocodeAsync turns coordinates into the
 * address of the nearest result. Both methods run inside a telemetry operation, track request
 * exceptions instead of throwing them, record a success event, and return null when nothing usable
 * came back.
 */
using Flurl.Http;
using Microsoft.ApplicationInsights.DataContracts;
using Microsoft.ApplicationInsights.Extensibility;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using DortaRia.Common.DB.Enums;
using DortaRia.Common.IxvaVan.Models;

namespace DortaRia.Common.IxvaVan.Geocoding
{
    public class GeocodeClient : ClientBase
    {
        /// <summary>
        /// Uses the built-in service and token endpoints and client credentials.
        /// </summary>
        public GeocodeClient(ApplicationInsightsIdentifier applicationInsightsIdentifier)
            : this("https://geo-api.example/api",
                  "https://auth.example/oauth2/api1/v1/token",
                  "YOUR_CLIENT_ID",
                  "YOUR_CLIENT_SECRET",
                  applicationInsightsIdentifier)
        { }

        public GeocodeClient(string apiEndPoint, string tokenEndpoint, string clientId, string clientSecret, ApplicationInsightsIdentifier applicationInsightsIdentifier)
            : base(apiEndPoint, tokenEndpoint, clientId, clientSecret, applicationInsightsIdentifier)
        { }

        public async Task<GeoCoordinatesWithQuality> GeocodeAsync(string search)
        {
            using (StartTelemetryOperation($"{nameof(GeocodeAsync)}", search))
            {
                // A default token can never be cancelled, so requests run until they finish or
                // fail.
                var token = default(CancellationToken);
                var request = await GetFlurlRequestAsync($"geolookups", token);

                // default
                GeoCodingResponse[] response = null;

                // Any failure, including HTTP or JSON errors, is tracked and leaves response null,
                // so the method returns null rather than throwing.
                try
                {
                    response = await request
                        .SetQueryParams(new { search })
                        .GetAsync(token, HttpCompletionOption.ResponseContentRead)
                        .ReceiveJson<GeoCodingResponse[]>();
                }
                catch (Exception er)
                {
                    TrackException(er);
                }

                Dictionary<string, double> metrics = null;
                // Latitude and longitude metrics are attached only when at least one match exists.
                if (response?.Any() == true)
                    metrics = new Dictionary<string, double>
                    {
                        { ApplicationInsightsMetrics.ResponseLatitude , response[0].latitude },
                        { ApplicationInsightsMetrics.ResponseLongitude , response[0].longitude }
                    };
                TrackEvent($"{nameof(GeocodeAsync)}", response?.Any() == true, metrics);

                // Only the first match is used; any further matches are ignored.
                return response?.Any() == true
                    ? new GeoCoordinatesWithQuality
                    {
                        Latitude = response[0].latitude,
                        Longitude = response[0].longitude,
                        Quality = GetGeoStatus(response[0].matchLevel, response[0].matchType, response[0].matchQuality)
                    }
                    : null;
            }
        }

        public async Task<Address> ReverseGeocodeAsync(double latitude, double longitude)
        {
            using (StartTelemetryOperation($"{nameof(ReverseGeocodeAsync)}", $"latitude:{latitude}, longitude:{longitude}"))
            {
                var token = default(CancellationToken);
                var request = await GetFlurlRequestAsync("geolookups/reverse", token);

                // default
                ReverseGeocodingResponse responseObject = null;

                try
                {
                    // Asks for up to 50 candidates; the nearest is picked below.
                    responseObject = await request
                        .SetQueryParams(new { latitude, longitude, limit = 50 })
                        .GetAsync(token, HttpCompletionOption.ResponseContentRead)
                        .ReceiveJson<ReverseGeocodingResponse>();
                }
                catch (Exception er)
                {
                    TrackException(er);
                }

                // Success needs a first view whose results include at least one entry with an
                // address.
                var success = responseObject?.Response?.View?.FirstOrDefault()?.Result?.Any(x => x.Location?.Address != null) == true;
                TrackEvent($"{nameof(ReverseGeocodeAsync)}", success);

                // Ordering covers every result of the first view, so if the closest one has no
                // location or address the returned value is null.
                return success
                    ? responseObject.Response.View[0].Result
                        .OrderBy(x => x.Distance)
                        .FirstOrDefault()
                        ?.Location
                        ?.Address
                    : null;
            }
        }

        /// <summary>
        /// Grades a match from most to least precise. Example: level houseNumber with HouseNumber 1
        /// and type pointAddress gives CalculatedExact, and the same with type interpolated or null
        /// gives CalculatedRangeInterpolated. Missing quality gives CalculatedApproximate, as do
        /// City, PostalCode and the first Street value all below 1 (an empty Street list counts as
        /// 0), and any other case.
        /// </summary>
        private static GeoStatus GetGeoStatus(MatchLevel? matchLevel, MatchType? matchType, AttributeQuality matchQuality)
        {
            // level 4
            if (matchQuality == null || (matchQuality.City < 1 && matchQuality.PostalCode < 1 && (matchQuality.Street?.FirstOrDefault() ?? 0) < 1))
                return GeoStatus.CalculatedApproximate;

            // level 1 or 2
            if (matchLevel == MatchLevel.houseNumber && matchQuality.HouseNumber == 1)
                return matchType == MatchType.pointAddress
                    ? GeoStatus.CalculatedExact
                    : GeoStatus.CalculatedRangeInterpolated;
            // An empty Street list passes All, so a street-level match with City 1 and no street
            // scores still grades as geometric center.
            if ((matchLevel == MatchLevel.street || matchLevel == MatchLevel.houseNumber) && matchQuality.Street?.All(d => d == 1) == true)
                return GeoStatus.CalculatedGeometricCenter;

            return GeoStatus.CalculatedApproximate;
        }
    }

    /// <summary>
    /// One match from a forward lookup; the lowercase names match the JSON keys.
    /// </summary>
    internal class GeoCodingResponse
    {
        public double latitude { get; set; }
        public double longitude { get; set; }
        public MatchLevel? matchLevel { get; set; }
        public MatchType? matchType { get; set; }
        public AttributeQuality matchQuality { get; set; }
    }

    internal enum MatchLevel
    {
        country,
        state,
        county,
        city,
        district,
        street,
        intersection,
        houseNumber,
        postalCode,
        landmark,
    }

    internal enum MatchType
    {
        pointAddress,
        interpolated
    }
}
