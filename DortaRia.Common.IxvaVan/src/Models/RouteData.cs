namespace DortaRia.Common.IxvaVan.Models
{
    /// <summary>
    /// Body of a routing reply; route holds one entry per route found, the first is the best.
    /// </summary>
    public class RouteData
    {
        public Route[] route { get; set; }
    }

    /// <summary>
    /// A requested point and the road position it was matched to.
    /// </summary>
    public class Waypoint
    {
        public Point originalPosition { get; set; }
        public Point mappedPosition { get; set; }
        public string label { get; set; }
    }

    public class Mode
    {
        public string type { get; set; }
        public string[] transportModes { get; set; }
        public string trafficMode { get; set; }
    }

    /// <summary>
    /// Part of a route between two waypoints, with its manoeuvres; length in metres, time in seconds.
    /// </summary>
    public class Leg
    {
        public Waypoint start { get; set; }
        public Waypoint end { get; set; }
        public int length { get; set; }
        public int travelTime { get; set; }
        public Maneuver[] maneuver { get; set; }
    }

    /// <summary>
    /// Totals of a route: distance in metres, times in seconds.
    /// </summary>
    public class Summary
    {
        public int distance { get; set; }
        public int travelTime { get; set; }
        public int baseTime { get; set; }
        public int trafficTime { get; set; }
    }
}
