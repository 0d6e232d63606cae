/*
 * Data contract for one trip stop. It holds an id, address, coordinates, the allowed time window,
 * an integer duration, the planned time and the route leading to the stop.
 */
using System.Runtime.Serialization;

namespace DortaRia.Common.TripOptimize.Contract
{
    [DataContract]
    public class Stop
    {
        [DataMember]
        public string StopId { get; set; }

        [DataMember]
        public Address Address { get; set; }

        [DataMember]
        public Coordinates Coordinates { get; set; }

        [DataMember]
        public TimeFrame TimeWindow { get; set; }

        [DataMember]
        public int Duration { get; set; }

        [DataMember]
        public TimeFrame PlannedTime { get; set; }

        [DataMember]
        public Route RouteToStop { get; set; }
    }
}
