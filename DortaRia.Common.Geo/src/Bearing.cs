/*
 * Computes the initial great-circle direction from a first coordinate to a second, in degrees.
 * CalculateAngleBetween does the spherical trigonometry and returns an Atan2 angle between -180
 * and 180, and CalculateBearing maps that angle onto 0 to 360. Both take degrees and convert them
 * through Distance.GetRadiant.
 */
using System;

namespace DortaRia.Common.Geo
{
    public class Bearing
    {
        /// <summary>
        /// Calculats the bearing between two coordinates in degree
        /// </summary>
        public static double CalculateBearing(double lat1, double lon1, double lat2, double lon2)
        {
            var radiantLat1 = Distance.GetRadiant(lat1);
            var radiantLat2 = Distance.GetRadiant(lat2);
            var radiantLon1 = Distance.GetRadiant(lon1);
            var lonDiff = Distance.GetRadiant(lon2) - radiantLon1;

            var y = Math.Sin(lonDiff)*Math.Cos(radiantLat2);
            var x = Math.Cos(radiantLat1)*Math.Sin(radiantLat2) - Math.Sin(radiantLat1)*Math.Cos(radiantLat2)*Math.Cos(lonDiff);

            // Adding 360 and then taking the remainder folds negative angles into range: -90
            // becomes 270, while 45 stays 45 because 405 % 360 is 45.
            return (CalculateAngleBetween(lat1, lon1, lat2, lon2) + 360) % 360;
        }

        public static double CalculateAngleBetween(double lat1, double lon1, double lat2, double lon2)
        {
            var radiantLat1 = Distance.GetRadiant(lat1);
            var radiantLat2 = Distance.GetRadiant(lat2);
            var radiantLon1 = Distance.GetRadiant(lon1);
            var lonDiff = Distance.GetRadiant(lon2) - radiantLon1;

            var y = Math.Sin(lonDiff)*Math.Cos(radiantLat2);
            var x = Math.Cos(radiantLat1)*Math.Sin(radiantLat2) - Math.Sin(radiantLat1)*Math.Cos(radiantLat2)*Math.Cos(lonDiff);

            var radiant = Math.Atan2(y, x);
            return Distance.GetDegree(radiant);
        }
    }
}
