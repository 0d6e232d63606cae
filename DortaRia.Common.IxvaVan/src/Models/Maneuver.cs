/*
 * Plain data shapes for one route maneuver: a Point position, instruction text, integer timing and
 * length values, shape strings, road names and numbers, and id and _type strings. Point holds
 * latitude and longitude as floats, and OptimizeClient sends Points as start, waypoints and end.
 */
namespace DortaRia.Common.IxvaVan.Models
{
    public class Maneuver
    {
        public Point position { get; set; }
        public string instruction { get; set; }
        public int travelTime { get; set; }
        public int length { get; set; }
        public string[] shape { get; set; }
        public string direction { get; set; }
        public string roadName { get; set; }
        public string nextRoadName { get; set; }
        public string roadNumber { get; set; }
        public string nextRoadNumber { get; set; }
        public int trafficTime { get; set; }
        public int baseTime { get; set; }
        public string id { get; set; }
        public string _type { get; set; }
    }

    public class Point
    {
        public float latitude { get; set; }
        public float longitude { get; set; }
    }
}
