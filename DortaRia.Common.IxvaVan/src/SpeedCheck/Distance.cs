namespace DortaRia.Common.IxvaVan.SpeedCheck
{
    using System;

    public class Distance
    {
        /// <summary>
        /// Shared by the exact distance formula only; the simple and segment formulas scale by
        /// KmPerDegree.
        /// </summary>
        private const float RadiusOfEarthInKm = 6378f;

        /// <summary>
        /// 111.3171 - The distance in kilometer represented by one degree.
        /// At the equator this is 111.319 km, and since the plane of the
        /// meridian is fairly close to a plane in this context, this
        /// estimate is still fairly close anywhere.
        /// </summary>
        private const float KmPerDegree = 111.3171f;

        public static float GetRadiant(float degree)
        {
            return degree * ((float)Math.PI / 180f);
        }

        public static float GetDegree(float radiant)
        {
            return radiant * (180f / (float)Math.PI);
        }

        /// <summary>
        /// Great-circle midpoint; inputs and outputs are in degrees, and the longitude is not
        /// wrapped into -180..180.
        /// </summary>
        public static void MidPoint(float lat1, float lon1, float lat2, float lon2, out float midPointLat, out float midPointLon)
        {
            // Taken from the degree values before lon1 is overwritten by its radian form.
            var dLon = GetRadiant(lon2 - lon1);

            //convert to radians
            lat1 = GetRadiant(lat1);
            lat2 = GetRadiant(lat2);
            lon1 = GetRadiant(lon1);

            var cosLat2 = (float)Math.Cos(lat2);
            var cosDLon = (float)Math.Cos(dLon);
            var Bx = cosLat2 * cosDLon;
            var By = cosLat2 * (float)Math.Sin(dLon);

            midPointLat = (float)Math.Atan2(Math.Sin(lat1) + (float)Math.Sin(lat2), (float)Math.Sqrt((Math.Cos(lat1) + Bx) * (Math.Cos(lat1) + Bx) + By * By));
            midPointLon = lon1 + (float)Math.Atan2(By, Math.Cos(lat1) + Bx);

            midPointLat = GetDegree(midPointLat);
            midPointLon = GetDegree(midPointLon); ;
        }

        /// <summary>
        /// http://en.wikipedia.org/wiki/Great-circle_distance (spherical law of cosines)
        /// </summary>
        public static float GetDistanceKmExact(float lat1, float lon1, float lat2, float lon2)
        { // generally used geo measurement function
            float latRad1 = GetRadiant(lat1);
            float lonRad1 = GetRadiant(lon1);
            float latRad2 = GetRadiant(lat2);
            float lonRad2 = GetRadiant(lon2);

            // Spherical law of cosines; rounding can push this a little outside -1..1, where Acos
            // returns NaN.
            var sinCos = (float)Math.Cos(latRad1) * (float)Math.Cos(latRad2) * (float)Math.Cos(lonRad2 - lonRad1) + (float)Math.Sin(latRad1) * (float)Math.Sin(latRad2);

            var distance = (float)Math.Acos(sinCos) * RadiusOfEarthInKm;

            // NaN for very small distances or zero as float.Epsilon...
            if (float.IsNaN(distance))
            {
                // Clamping only when every radian value is below 1000, which rules out absurd
                // inputs; otherwise NaN falls through to the zero return.
                if (Math.Abs(latRad1) < 1000 && Math.Abs(latRad2) < 1000 && Math.Abs(lonRad1) < 1000 && Math.Abs(lonRad2) < 1000)
                {
                    // limit sinCos
                    if (sinCos < -1)
                    {
                        sinCos = -1;
                    }
                    else if (sinCos > 1)
                    {
                        sinCos = 1;
                    }
                    distance = (float)Math.Acos(sinCos) * RadiusOfEarthInKm;
                }

                // Also reached for NaN inputs, which return 0 instead of NaN.
                if (float.IsNaN(distance)) // this means value == 0 (as float.Epsilon)
                {
                    return 0.0f; // same location given, distance == 0
                }
            }
            // Rounded to 5 decimals, i.e. to about 1 cm.
            return (float)Math.Round(distance, 5);
        }

        /// <summary>
        /// This function is simplier but less exact!
        /// The exact function is <see cref="GetDistanceKmExact(float, float, float, float)"/>
        /// </summary>
        public static float GetDistanceKmSimple(float lat1, float lon1, float lat2, float lon2)
        {
            float latitudeDifference = lat1 - lat2;
            float longitudeDifference = (lon1 - lon2) * (float)Math.Cos(GetRadiant((lat1 + lat2) * 0.5f));
            return (float)Math.Round((float)Math.Sqrt(latitudeDifference * latitudeDifference + longitudeDifference * longitudeDifference) * KmPerDegree, 5);
        }

        /// <summary>
        /// Computes shortest distance between point p and later line-segment.
        /// </summary>
        public static float FindDistanceToSegmentKm(float lat, float lon, float lat1, float lon1, float lat2, float lon2)
        {
            // A zero-length segment would make len_sq zero and pos NaN, so it is treated as a
            // point.
            if (lat1 == lat2 && lon1 == lon2)
            {
                return GetDistanceKmSimple(lat, lon, lat1, lon1);
            }


            // convert using cosine function to realistic/ground distance
            var cos = (float)Math.Cos(GetRadiant((lat1 + lat2) * 0.5f));

            // calculate the projection onto the potential line p1p2 from lat1,lon1...
            float latitudeDifference1 = lat;
            float longitudeDifference1 = lon * cos;
            float latitudeDifference2 = lat1;
            float longitudeDifference2 = lon1 * cos;
            float latitudeDifference3 = lat2;
            float longitudeDifference3 = lon2 * cos;
            float A = latitudeDifference1 - latitudeDifference2;
            float B = longitudeDifference1 - longitudeDifference2;
            float C = latitudeDifference3 - latitudeDifference2;
            float D = longitudeDifference3 - longitudeDifference2;
            float dot = A * C + B * D;
            // Squared segment length in degrees; cannot be zero here because equal endpoints
            // returned above.
            float len_sq = C * C + D * D;
            // this would give the relative fraction of line length for perpendicular from p to the point:
            float pos = dot / len_sq;
            float xx, yy;
            // Only for perpendicular from p can lie on segment:
            // is the projection onto p1p2 (CD ~ p1p2 here) ...

            if (pos < 0)
            {
                //before p1, so p1 is point closest to p
                xx = longitudeDifference2;
                yy = latitudeDifference2;
            }
            else if (pos > 1)
            {
                // after p2, so p2 closest
                xx = longitudeDifference3;
                yy = latitudeDifference3;
            }
            else
            {
                // perpendicular hits on segment p1p2, so that has the closest point to p.
                xx = longitudeDifference2 + pos * D;
                yy = latitudeDifference2 + pos * C;
            }
            A = latitudeDifference1 - yy;
            B = longitudeDifference1 - xx;
            // Unlike the other distance methods, this result is not rounded.
            return (float)Math.Sqrt(A * A + B * B) * KmPerDegree;
        }
    }
}
