/*
 * Data contract for a trip: an id, a list of stops, and a start time serialized through
 * StartTimeStr as an "o" round-trip string.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Text.Json.Serialization;

namespace DortaRia.Common.TripOptimize.Contract
{
    [DataContract]
    public class Trip
    {
        [DataMember]
        public string TripId { get; set; }

        [DataMember]
        public List<Stop> Stops { get; set; }

        [IgnoreDataMember]
        [JsonIgnore]
        public DateTime StartTime { get; set; }

        [DataMember(Name = "StartTime")]
        [JsonPropertyName("StartTime")]
        public string StartTimeStr
        {
            get => StartTime.ToString("o");
            // The setter throws for null or for text not in the exact "o" layout, which aborts
            // deserialization of the trip.
            set => StartTime = DateTime.ParseExact(value, "o", null);
        }
    }
}
