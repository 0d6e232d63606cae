namespace DortaRia.Common.IxvaVan.SpeedCheck
{
    using System;

    public class Bearing
    {
        /// <summary>
        /// Calculate the bearing between the two given location points.
        /// </summary>
        /// <param name="lat1">the latitude of the first position</param>
        /// <param name="lon1">the longitude of the first position</param>
        /// <param name="lat2">the latitude of the second position</param>
        /// <param name="lon2">the longitude of the second position</param>
        /// <returns>the heading reading between the two points</returns>
        public static float CalculateBearing(float lat1, float lon1, float lat2, float lon2)
        {
            // Atan2 gives -180..180; adding 360 and taking the remainder maps it to 0..360, e.g.
            // -90 becomes 270.
            return (CalculateAngle(lat1, lon1, lat2, lon2) + 360) % 360;
        }

        /// <summary>
        /// Initial great-circle bearing from point 1 to point 2 in degrees, -180..180, with 0 as
        /// north and positive to the east.
        /// </summary>
        public static float CalculateAngle(float lat1, float lon1, float lat2, float lon2)
        {
            float radLat1 = Distance.GetRadiant(lat1);
            float radLat2 = Distance.GetRadiant(lat2);
            float radLon1 = Distance.GetRadiant(lon1);
            float diffRadLon = Distance.GetRadiant(lon2) - radLon1;

            var x = Math.Sin(diffRadLon) * Math.Cos(radLat2);
            var y = Math.Cos(radLat1) * Math.Sin(radLat2) - Math.Sin(radLat1) * Math.Cos(radLat2) * Math.Cos(diffRadLon);

            return Distance.GetDegree((float)Math.Atan2(x, y));        // use atan2 to get the angle between -180 and 180
        }
    }
}
