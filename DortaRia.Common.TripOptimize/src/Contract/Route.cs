/*
 * Data contract for the path to a stop: its waypoints plus integer travel time and travel
 * distance.
 */
using System.Runtime.Serialization;

namespace DortaRia.Common.TripOptimize.Contract
{
    [DataContract]
    public class Route
    {
        [DataMember]
        public Coordinates[] Waypoints { get; set; }

        [DataMember]
        public int TravelTime { get; set; }

        [DataMember]
        public int TravelDistance { get; set; }
    }
}
