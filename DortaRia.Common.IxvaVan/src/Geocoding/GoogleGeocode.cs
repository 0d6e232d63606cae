/*
 * Geocodes an address through the Google geocoding XML endpoint, synchronously and one request at
 * a time across the process. The four-part overload builds the query with
 * GeoExtensions.GenerateSearchString, downloads the response, then reads and grades the first
 * result's latitude and longitude. The shorter overloads pass empty strings for the missing parts.
 * It returns null on an empty response or when no coordinates are found.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Web;
using System.Xml;
using System.Xml.Linq;
using System.Xml.XPath;
using DortaRia.Common.DB.Enums;
using DortaRia.Common.IxvaVan.Extensions;
using DortaRia.Common.IxvaVan.Models;

namespace DortaRia.Common.IxvaVan.Geocoding
{
    public static class GoogleGeocode
    {
        /// <summary>
        /// Shared by every caller, so concurrent lookups wait for each other.
        /// </summary>
        private static readonly object LockObject = new object();

        public static string ServiceAddress { get; set; } = "https://maps.google.com/maps/api/geocode/xml";

        public static GeoCoordinatesWithQuality FindGeocoordinates(string search)
        {
            // With zip, city and country empty, GenerateSearchString returns search unchanged.
            return FindGeocoordinates(search, string.Empty, string.Empty, string.Empty);
        }

        public static GeoCoordinatesWithQuality FindGeocoordinates(string street, string zip, string city)
        {
            return FindGeocoordinates(street, zip, city, string.Empty);
        }

        public static GeoCoordinatesWithQuality FindGeocoordinates(string street, string zip, string city, string country)
        {
            lock (LockObject)
            {
                var wc = new WebClient();
                var search = GeoExtensions.GenerateSearchString(street, zip, city, country);
                // The search text is URL-encoded so commas and spaces stay inside the address
                // parameter.
                var url = ServiceAddress + "?key=YOUR_GOOGLE_API_KEY&address="
                          + HttpUtility.UrlEncode(search) + "&sensor=false";

                wc.Encoding = Encoding.UTF8;
                var googleResult = wc.DownloadString(new Uri(url));
                // Download errors are not caught here and reach the caller.
                if (string.IsNullOrEmpty(googleResult))
                {
                    return null;
                }

                using (var sr = new StringReader(googleResult))
                {
                    var doc = XElement.Load(XmlReader.Create(sr));
                    // With more than one result, the grade below is CalculatedApproximate whatever
                    // location_type says.
                    var countResults = doc.XPathSelectElements("/result").Count();
                    var latitude = doc.XPathSelectElement("/result/geometry/location/lat");
                    var longitude = doc.XPathSelectElement("/result/geometry/location/lng");

                    if (latitude != null && longitude != null)
                    {
                        // A value that fails to parse leaves 0 instead of throwing.
                        double.TryParse(latitude.Value, NumberStyles.Float, CultureInfo.InvariantCulture, out var lat);
                        double.TryParse(longitude.Value, NumberStyles.Float, CultureInfo.InvariantCulture, out var lon);

                        var geotype = doc.XPathSelectElement("/result/geometry/location_type");

                        return new GeoCoordinatesWithQuality
                        {
                            Latitude = lat,
                            Longitude = lon,
                            Quality = countResults > 1
                                ? GeoStatus.CalculatedApproximate
                                : LocationTypeToGeoStatus(geotype?.Value)
                        };
                    }
                }

                return null;
            }
        }

        /// <summary>
        /// Maps location_type text to a grade; a missing or unlisted value gives
        /// CalculatedApproximate.
        /// </summary>
        private static GeoStatus LocationTypeToGeoStatus(string locationType)
        {
            switch (locationType)
            {
                case "ROOFTOP":
                    return GeoStatus.CalculatedExact;
                case "RANGE_INTERPOLATED":
                    return GeoStatus.CalculatedRangeInterpolated;
                case "GEOMETRIC_CENTER":
                    return GeoStatus.CalculatedGeometricCenter;
                default:
                    return GeoStatus.CalculatedApproximate;
            }
        }
    }
}
