/*
 * Geocodes through a Nominatim-style search endpoint that returns XML, reading at most one place
 * per query. The free-text and structured overloads build a query string and pass it, with a fixed
 * quality grade, to FindGeocoordinatesFromQuery. That method downloads and parses the response and
 * returns the coordinates or null. The structured search falls back to a city-only lookup when the
 * full address finds nothing.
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
using DortaRia.Common.DB.Enums;
using DortaRia.Common.IxvaVan.Models;

namespace DortaRia.Common.IxvaVan.Geocoding
{
    public static class OsmGeocode
    {
        /// <summary>
        /// Settable; queries are appended to it after a question mark.
        /// </summary>
        public static string ServiceAddress { get; set; } = "http://nominatim.openstreetmap.org/search";

        public static GeoCoordinatesWithQuality FindGeocoordinates(string search)
        {
            search = HttpUtility.UrlEncode(search);
            // Free-text searches are always rated CalculatedExact, since Nominatim returns no quality
            // indicator here.
            return FindGeocoordinatesFromQuery("q=" + search, GeoStatus.CalculatedExact);
        }

        public static GeoCoordinatesWithQuality FindGeocoordinates(string street, string zip, string city)
        {
            return FindGeocoordinates(street, zip, city, string.Empty);
        }

        public static GeoCoordinatesWithQuality FindGeocoordinates(string street, string zip, string city, string country)
        {
            // Parts are encoded before being joined, so separators inside values cannot split
            // query parameters.
            street = HttpUtility.UrlEncode(street);
            zip = HttpUtility.UrlEncode(zip);
            city = HttpUtility.UrlEncode(city);
            country = HttpUtility.UrlEncode(country);

            // An empty street grades the result CalculatedApproximate, so any result from the
            // city-only fallback is approximate.
            var result = FindGeocoordinatesFromQuery(
                "street=" + street + "&city=" + city + "&country=" + country + "&postalcode=" + zip,
                string.IsNullOrEmpty(street) ? GeoStatus.CalculatedApproximate : GeoStatus.CalculatedExact);
            // When the street search finds nothing, it retries with the city alone; the empty
            // street stops further recursion. The city is passed decoded, since the call encodes it again.
            if (result == null && !string.IsNullOrWhiteSpace(street))
            {
                result = FindGeocoordinates(string.Empty, string.Empty, HttpUtility.UrlDecode(city), string.Empty); 
            }

            return result;
        }

        private static GeoCoordinatesWithQuality FindGeocoordinatesFromQuery(string query, GeoStatus quality)
        {
            var wc = new WebClient();
            // limit=1 makes the server return at most one place, which is the one read below.
            var url = ServiceAddress + "?" + query + "&format=xml" + "&limit=1";

            wc.Encoding = Encoding.UTF8;
            // Network or HTTP errors from DownloadString are not caught and reach the caller.
            var osmResult = wc.DownloadString(new Uri(url));
            if (string.IsNullOrEmpty(osmResult))
            {
                return null;
            }

            using (var sr = new StringReader(osmResult))
            {
                // Takes the first child of the root element; with no children doc is null and the
                // method returns null.
                var doc = XElement.Load(XmlReader.Create(sr)).Elements().FirstOrDefault();
                if (doc?.Attribute("lat") != null && doc.Attribute("lon") != null)
                {
                    // Attribute text that fails to parse leaves 0.
                    double.TryParse(doc.Attribute("lat").Value, NumberStyles.Float, CultureInfo.InvariantCulture, out var lat);
                    double.TryParse(doc.Attribute("lon").Value, NumberStyles.Float, CultureInfo.InvariantCulture, out var lon);

                    return new GeoCoordinatesWithQuality
                    {
                        Latitude = lat,
                        Longitude = lon,
                        Quality = quality
                    };
                }
            }

            return null;
        }
    }
}
