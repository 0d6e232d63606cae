/*
 * Reply produced by AlkOptimize: total ETA and distance as strings, the response stops and the
 * removed stops.
 */
using System.Collections.Generic;

namespace DortaRia.Common.TripOptimize.AlkOptimization.Classes
{
    public class AlkResponse
    {
        public string TotalETA { get; set; }

        public string TotalDistance { get; set; }

        public List<AlkResponseStop> Stops { get; set; }

        public List<AlkRemovedStop> RemovedStops { get; set; }
    }
}
