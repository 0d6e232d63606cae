/*
 * A planned route with its stops, start and finish times as strings, total, driving and waiting
 * durations in seconds, distance and stop count.
 */
using System.Collections.Generic;

namespace DortaRia.Common.TripOptimize.OrtecOptimization.Classes
{
    public class OrtecRoute
    {
        public List<OrtecStop> stops { get; set; }
        public string id { get; set; }
        public string startDateTime { get; set; }
        public string finishDateTime { get; set; }
        public int durationInSec { get; set; }
        public int drivingTimeInSec { get; set; }
        public double distance { get; set; }
        public int waitingTimeInSec { get; set; }
        public int nofStops { get; set; }
    }
}
