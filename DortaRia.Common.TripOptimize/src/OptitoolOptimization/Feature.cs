/*
 * One GeoJSON feature, made of a type, a geometry and properties.
 */
namespace DortaRia.Common.TripOptimize.OptitoolOptimization
{
    public class Feature
    {
        public string type { get; set; }
        public Geometry geometry { get; set; }
        public Properties properties { get; set; }
    }
}
