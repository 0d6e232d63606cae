/*
 * Parses plain-text routes (one latitude,longitude pair per line) into Coord objects and turns
 * coordinate sequences back into text. Each string exporter first runs its input through
 * ToCoordinates, so any line that method rejects is also missing from the JSON or GPX output.
 * ToDbString writes the same line format that ToCoordinates reads. Invariant-culture parsing and
 * formatting keep the decimal separator a dot whatever the server locale.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Text;

namespace Fahrverkauf.Server.Utils.Route
{
    /// <summary>
    /// Latitude and longitude are stored as given: no range check is applied anywhere in this
    /// class.
    /// </summary>
    [DataContract]
    public class Coord
    {
        [DataMember]
        public double Latitude { get; set; }

        [DataMember]
        public double Longitude { get; set; }

        public Coord()
        {
        }

        public Coord(double latitude, double longitude)
        {
            Latitude = latitude;
            Longitude = longitude;
        }
    }

    public static class RouteExtensions
    {
        /// <summary>
        /// Writes up to ten decimals and drops trailing zeros, so 8.25 becomes "8.25" and 47.0
        /// becomes "47".
        /// </summary>
        private const string CoordinatesFormat = "{0:0.##########}";

        #region Import

        public static List<Coord> ToCoordinates(this string data)
        {
            List<Coord> routeCoordinates = new List<Coord>();

            // Null or empty input gives an empty list, not an exception.
            if (string.IsNullOrEmpty(data))
                return routeCoordinates;

            using (var routeReader = new StringReader(data))
            {
                string coordinate;
                while ((coordinate = routeReader.ReadLine()) != null)
                {
                    // The line must split into exactly two parts. "47.5, 8.25" passes, while
                    // "47,5,8,25" gives four parts and the line is silently skipped.
                    var c = coordinate.Split(',');
                    if (c.Length == 2)
                    {
                        double latitude, longitude;
                        // These styles allow no exponent, thousands separator or currency sign, so
                        // "1e5" fails. Both values must parse before a point is added.
                        if (double.TryParse(c[0].Trim(), NumberStyles.AllowLeadingSign | NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out latitude) &&
                            double.TryParse(c[1].Trim(), NumberStyles.AllowLeadingSign | NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out longitude))
                        {
                            routeCoordinates.Add(new Coord(latitude, longitude));
                        }
                    }
                }
            }

            return routeCoordinates;
        }

        #endregion

        #region Export

        /// <summary>
        /// Rounds each value to eight fixed decimals, so 47.123456789 is written as "47.12345679".
        /// A null sequence throws when the foreach starts.
        /// </summary>
        public static string ToDbString(this IEnumerable<Coord> coordinates)
        {
            var sa = new StringBuilder();
            foreach (var coord in coordinates)
            {
                sa.AppendLine(string.Format(CultureInfo.InvariantCulture, "{0:0.00000000},{1:0.00000000}", coord.Latitude, coord.Longitude));
            }

            return sa.ToString();
        }

        //Cyradex Format
        /////////////
        /// <summary>
        /// Format query for re-drawing a route in Cyradex:
        /// http://guide.cyradex.com/developer_tutorials/adding_your_own_content_to_cyradex/
        /// </summary>
        public static string ToCyradexJsonString(this string data)
        {
            var coords = ToCoordinates(data);
            // The input length is only a capacity hint, and null input counts as length zero.
            var sb = new StringBuilder("{\"polygon\":{\"$type\":\"LineString\",\"lineString\":{\"$type\":\"PlainLineString\",\"points\":[", (data ?? string.Empty).Length);
            foreach (var c in coords)
            {
                sb.Append("{\"x\":");
                // x takes the scaled longitude and y the scaled latitude, so longitude 8.25
                // becomes 825000 and latitude 47.5 becomes 4750000.
                sb.AppendFormat(CultureInfo.InvariantCulture, CoordinatesFormat, c.Longitude * 100000.0);
                sb.Append(",\"y\":");
                sb.AppendFormat(CultureInfo.InvariantCulture, CoordinatesFormat, c.Latitude * 100000.0);
                sb.Append("},");
            }

            // Removes the comma left after the last point. With no points the array stays "[]".
            if (coords.Any())
                sb = sb.Remove(sb.Length - 1, 1);

            sb.Append("]}}}");

            return sb.ToString();
        }

        //Tracks
        ////////
        public static string ToGpxTrackString(this string data)
        {
            var coords = ToCoordinates(data);
            // Builds a GPX 1.1 track with all points in one trkseg. Input with no valid lines
            // still gives a complete document with an empty segment.
            var sb = new StringBuilder("<?xml version=\"1.0\"?>\n<gpx version=\"1.1\" xmlns=\"http://www.topografix.com/GPX/1/1\" xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xsi:schemaLocation=\"http://www.topografix.com/GPX/1/1 http://www.topografix.com/GPX/1/1/gpx.xsd\">\n<trk><name>Track segment generated by JaldeRo</name><trkseg>\n");
            foreach (var c in coords)
            {
                sb.Append("<trkpt lat=\"");
                sb.AppendFormat(CultureInfo.InvariantCulture, CoordinatesFormat, c.Latitude);
                sb.Append("\" lon=\"");
                sb.AppendFormat(CultureInfo.InvariantCulture, CoordinatesFormat, c.Longitude);
                sb.AppendLine("\"/>");
            }

            sb.Append("</trkseg></trk></gpx>");

            return sb.ToString();
        }

        //Routes
        ////////
        public static string ToGpxRouteString(this string data)
        {
            var coords = ToCoordinates(data);
            // Same output as the track export, except that points are written as rtept elements
            // directly inside rte, with no segment element.
            var sb = new StringBuilder("<?xml version=\"1.0\"?>\n<gpx version=\"1.1\" xmlns=\"http://www.topografix.com/GPX/1/1\" xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xsi:schemaLocation=\"http://www.topografix.com/GPX/1/1 http://www.topografix.com/GPX/1/1/gpx.xsd\">\n<rte><name>Route segment generated by JaldeRo</name>\n");
            foreach (var c in coords)
            {
                sb.Append("<rtept lat=\"");
                sb.AppendFormat(CultureInfo.InvariantCulture, CoordinatesFormat, c.Latitude);
                sb.Append("\" lon=\"");
                sb.AppendFormat(CultureInfo.InvariantCulture, CoordinatesFormat, c.Longitude);
                sb.AppendLine("\"/>");
            }

            sb.Append("</rte></gpx>");
            return sb.ToString();
        }

        #endregion
    }
}
