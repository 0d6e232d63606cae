/*
 * GeoJSON geometry. Its coordinates stay untyped objects, which IsSameCoords reads as longitude,
 * then latitude.
 */
using System.Numerics;

namespace DortaRia.Common.TripOptimize.OptitoolOptimization
{
    public class Geometry
    {
        public string type { get; set; }
        public object[] coordinates { get; set; }
    }
}
