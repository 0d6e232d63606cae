/*
 * Root of a GeoJSON feature collection, written by ToJson and read by ToRootobject.
 */
namespace DortaRia.Common.TripOptimize.OptitoolOptimization
{
    public class Rootobject
    {
        public string type { get; set; }
        public Feature[] features { get; set; }
    }
}
