/*
 * Extends MapPoint with a square bounding box of a given half side in metres. The point is
 * converted to radians, and the metre offset is turned into an angle by dividing it by the WGS84
 * geocentric radius at that latitude, or by the radius of the parallel for longitude. The corners
 * are then converted back to degrees.
 */
using System;
using DortaRia.Common.Geo.Classes;

namespace DortaRia.Common.Geo
{
    public static class MapPointExtensions
    {
        // Radius of the Earth in meters 
        private const double WGS84_a = 6378137.0; // Major semiaxis [m]  
        private const double WGS84_b = 6356752.3; // Minor semiaxis [m]  

        public static BoundingBox GetBoundingBox(this MapPoint point, double halfSideInMeters)
        {
            // Bounding box surrounding the point at given coordinates,  
            // assuming local approximation of Earth surface as a sphere  
            // of radius given by WGS84  
            var lat = Distance.GetRadiant(point.Latitude);
            var lon = Distance.GetRadiant(point.Longitude);

            var radius = WGS84EarthRadius(lat);
            var pradius = radius*Math.Cos(lat);
            var minLat = lat - halfSideInMeters/radius;
            var maxLat = lat + halfSideInMeters/radius;
            // Longitude offsets use the radius of the parallel, so they widen with latitude: 1000
            // m is about 0.009 degrees at the equator and about 0.018 degrees at 60 degrees, and
            // the offset grows without bound toward the poles.
            var minLon = lon - halfSideInMeters/pradius;
            var maxLon = lon + halfSideInMeters/pradius;
            return new BoundingBox()
                       {
                           //radiants to degree
                           MinPoint = new MapPoint()
                                          {
                                              Latitude = Distance.GetDegree(minLat),
                                              Longitude = Distance.GetDegree(minLon)
                                          },
                           MaxPoint = new MapPoint()
                                          {
                                              Latitude = Distance.GetDegree(maxLat),
                                              Longitude = Distance.GetDegree(maxLon)
                                          }
                       };
        }

        /// <summary>
        /// Geocentric radius of the WGS84 ellipsoid for a latitude given in radians: it equals a at
        /// the equator and b at the poles.
        /// </summary>
        private static double WGS84EarthRadius(double lat)
        {
            var an = WGS84_a*WGS84_a*Math.Cos(lat);
            var ansq = an*an;
            var bn = WGS84_b*WGS84_b*Math.Sin(lat);
            var bnsq = bn*bn;
            var ad = WGS84_a*Math.Cos(lat);
            var bd = WGS84_b*Math.Sin(lat);
            return Math.Sqrt((ansq + bnsq)/(ad*ad + bd*bd));
        }
    }
}
