/*
 * Converts a Rootobject to and from JSON and tests whether two GeoJSON positions coincide.
 * ToRootobject returns null instead of throwing. IsSameCoords parses both [longitude, latitude]
 * pairs and requires agreement within 1e-07 degrees on each axis and within 0.05 km by a
 * flat-earth distance.
 */
using System;
using System.Globalization;
using Newtonsoft.Json;

namespace DortaRia.Common.TripOptimize.OptitoolOptimization
{
    public static class OptimizeExtensions
    {
        public static string ToJson(this Rootobject obj)
        {
            // Dates are converted to UTC before formatting, so the literal Z suffix matches the
            // value. Null members are omitted.
            return JsonConvert.SerializeObject(obj, new JsonSerializerSettings
            {
                Formatting = Formatting.None,
                NullValueHandling = NullValueHandling.Ignore,
                DateFormatString = "yyyy-MM-dd'T'HH:mm:ss.fff'Z'",
                DateTimeZoneHandling = DateTimeZoneHandling.Utc
            });
        }

        public static Rootobject ToRootobject(this string json)
        {
            try
            {
                return JsonConvert.DeserializeObject<Rootobject>(json, new JsonSerializerSettings
                {
                    NullValueHandling = NullValueHandling.Ignore,
                    DateTimeZoneHandling = DateTimeZoneHandling.Utc
                });
            }
            catch (Exception)
            {
                // ignored
            }

            // Reached only after a failed parse, so callers get null for any JSON that cannot be
            // read as a Rootobject.
            return null;
        }

        private const double RadiusOfEarthInKm = 6378;

        /// <summary>
        /// Length of one degree on a sphere of that radius: 2π·6378/360 ≈ 111.3171 km.
        /// </summary>
        private const double KmPerDegree = 2*Math.PI*RadiusOfEarthInKm/360;

        /// <summary>
        /// Convert a degree value to a radiant one
        /// </summary>
        /// <param name="degree">degree</param>
        /// <returns>radiant</returns>
        private static double GetRadiant(double degree)
        {
            return degree * (Math.PI / 180);
        }

        private static double GetDistanceKmSimple(double lat1, double lon1, double lat2, double lon2)
        {
            var llat = lat1 - lat2;
            // The longitude difference is scaled by the cosine of the mean latitude. At 50°
            // latitude, one degree of longitude counts as about 0.643 degrees.
            var llon = (lon1 - lon2) * Math.Cos(GetRadiant((lat1 + lat2) * 0.5));

            // Example: (50, 10) to (51, 10) gives llat = -1 and llon = 0, so the distance is 1 ×
            // 111.3171 ≈ 111.3171 km after rounding to five decimals.
            var distance = Math.Sqrt(llat*llat + llon*llon) * KmPerDegree;

            return Math.Round(distance, 5);
        }

        public static bool IsSameCoords(this object[] coords1, object[] coords2)
        {
            if (coords1 == null || coords1.Length != 2 || coords2 == null || coords2.Length != 2)
            {
                return false;
            }

            double coords1Lon, coords1Lat, coords2Lon, coords2Lat;

            // Index 0 is read as longitude and index 1 as latitude. Each element is turned into
            // text first, so both boxed numbers and numeric strings parse. InvariantCulture
            // expects a dot as the decimal separator.
            if (!double.TryParse(coords1[0].ToString(), NumberStyles.Any, CultureInfo.InvariantCulture, out coords1Lon) ||
                !double.TryParse(coords1[1].ToString(), NumberStyles.Any, CultureInfo.InvariantCulture, out coords1Lat) ||
                !double.TryParse(coords2[0].ToString(), NumberStyles.Any, CultureInfo.InvariantCulture, out coords2Lon) ||
                !double.TryParse(coords2[1].ToString(), NumberStyles.Any, CultureInfo.InvariantCulture, out coords2Lat))
            {
                return false;
            }

            // Example: [10.0, 50.0] and [10.00000005, 50.0] differ by 5e-08 and give true. [10.0,
            // 50.0] and [10.000001, 50.0] differ by 1e-06 and give false.
            if (Math.Abs(coords1Lon - coords2Lon) < 1e-07
                && Math.Abs(coords1Lat - coords2Lat) < 1e-07
                && GetDistanceKmSimple(coords1Lat, coords1Lon, coords2Lat, coords2Lon) < 0.05)
            {
                return true;
            }

            return false;
        }
    }
}
