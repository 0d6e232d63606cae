/*
 * Provides degree/radian conversion and geometry on a sphere of radius 6378 km: a great-circle
 * midpoint, an exact great-circle distance from the spherical law of cosines, and a faster flat
 * approximation. The public geometry methods take degrees, and both distance methods round
 * kilometres to five decimals.
 */
using System;

namespace DortaRia.Common.Geo
{
    public class Distance
    {
        /// <summary>
        /// 1 degree = 60 geographical miles
        /// 1 mile = 1.609344 km (Bird flight)
        /// </summary>
        private const double RadiusOfEarthInKm = 6378; //Erdradius

        /// <summary>
        /// Kilometres per degree of arc on that sphere, about 111.317; GetDistanceKmSimple
        /// multiplies a distance in degrees by this value.
        /// </summary>
        private const double KmPerDegree = RadiusOfEarthInKm*Math.PI/180;

        public static double GetRadiant(double degree)
        {
            return degree*(Math.PI/180);
        }

        public static double GetDegree(double radiant)
        {
            return radiant*(180/Math.PI);
        }

        public static void MidPoint(double lat1, double lon1, double lat2, double lon2, out double midPointLat,
                                    out double midPointLon)
        {
            // The longitude difference is taken in degrees before lon1 is overwritten with radians
            // below; moving this line after the conversions would mix units.
            var dLon = GetRadiant(lon2 - lon1);

            //convert to radians
            lat1 = GetRadiant(lat1);
            lat2 = GetRadiant(lat2);
            lon1 = GetRadiant(lon1);

            var Bx = Math.Cos(lat2)*Math.Cos(dLon);
            var By = Math.Cos(lat2)*Math.Sin(dLon);

            var lat3 = Math.Atan2(Math.Sin(lat1) + Math.Sin(lat2),
                                    Math.Sqrt((Math.Cos(lat1) + Bx)*(Math.Cos(lat1) + Bx) + By*By));

            var lon3 = lon1 + Math.Atan2(By, Math.Cos(lat1) + Bx);
            midPointLat = GetDegree(lat3);
            midPointLon = GetDegree(lon3);
        }

        /// <summary>
        /// Ermittelt die Distanz zwischen zwei Koordinaten
        /// gewuenschten Bereich
        /// </summary>
        /// <param name="lat1">Latitude des 1 Punkts</param>
        /// <param name="lon1">Longitude des 1 Punkts</param>
        /// <param name="lat2">Latitude des 2 Punkts</param>
        /// <param name="lon2">Longitude des 2 Punkts</param>
        /// <returns></returns>
        public static double GetDistanceKmExact(double lat1, double lon1, double lat2, double lon2)
        {
            var radiantLat1 = GetRadiant(lat1);
            var radiantLon1 = GetRadiant(lon1);
            var radiantLat2 = GetRadiant(lat2);
            var radiantLon2 = GetRadiant(lon2);

            var alpha = Math.Cos(radiantLat1) * Math.Cos(radiantLat2) * Math.Cos(radiantLon2 - radiantLon1) +
                        Math.Sin(radiantLat1) * Math.Sin(radiantLat2);
            var distance = Math.Acos(alpha) * RadiusOfEarthInKm;
            // Rounding can push alpha just past 1 for identical or very close points, or past -1
            // for antipodes, and Acos then yields NaN. Alpha is clamped into [-1, 1] only when all
            // four radian inputs are under 1000 in magnitude, and any NaN left after that returns
            // 0.
            if (double.IsNaN(distance))
            {
                if ((Math.Abs(radiantLat1) < 1000) && (Math.Abs(radiantLat2) < 1000) &&
                    (Math.Abs(radiantLon1) < 1000) && (Math.Abs(radiantLon2) < 1000))
                {
                    if (alpha < -1) alpha = -1;
                    else if (alpha > 1) alpha = 1;
                    distance = Math.Acos(alpha) * RadiusOfEarthInKm;
                }
                if (double.IsNaN(distance))
                {
                    return 0;
                }
            }
            return Math.Round(distance, 5);
        }

        public static double GetDistanceKmSimple(double lat1, double lon1, double lat2, double lon2)
        {
            var latDiff = (lat1 - lat2);
            // Equirectangular approximation: the longitude gap is shrunk by the cosine of the mean
            // latitude, then Pythagoras is applied in degrees. Two points one degree apart on a
            // meridian give about 111.317 km.
            var lonDiff = (lon1 - lon2) * Math.Cos(Distance.GetRadiant((lat1 + lat2) * 0.5));
            var distance = Math.Sqrt(latDiff * latDiff + lonDiff * lonDiff) * KmPerDegree;
            return Math.Round(distance, 5);
        }
    }
}
