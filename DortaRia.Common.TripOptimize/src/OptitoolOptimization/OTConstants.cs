/*
 * GeoJSON type strings for Rootobject.type and Geometry.type.
 */
namespace DortaRia.Common.TripOptimize.OptitoolOptimization
{
    public class OTConstants
    {
        public const string FeatureCollection = "FeatureCollection";
        public const string Point = "Point";
    }
}
