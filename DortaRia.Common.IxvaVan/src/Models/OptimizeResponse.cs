using System;
using System.Collections.Generic;

namespace DortaRia.Common.IxvaVan.Models
{
    /// <summary>
    /// Reply of the waypoint sequencing service; the first result holds the best order.
    /// </summary>
    public class OptimizeResponse
    {
        public List<OptimizeResult> results { get; set; }
    }

    /// <summary>
    /// Waypoints in visiting order, with the total distance (metres) and time (seconds).
    /// </summary>
    public class OptimizeResult
    {
        public double distance { get; set; }
        public double time { get; set; }
        public List<OptimizeWaypoint> waypoints { get; set; }
    }

    /// <summary>
    /// id is "start", "destinationN" for the N-th requested via point (counted from 0) or "end".
    /// </summary>
    public class OptimizeWaypoint
    {
        public string id { get; set; }
        public double lat { get; set; }
        public double lng { get; set; }
        public int sequence { get; set; }
        public DateTime? estimatedArrival { get; set; }
        public DateTime? estimatedDeparture { get; set; }
    }
}
