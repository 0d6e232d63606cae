/*
 * A time span whose DateTime values travel as round-trip "o" strings under both DataContract and
 * System.Text.Json. The DateTime properties themselves are excluded from both serializers.
 */
using System;
using System.Runtime.Serialization;
using System.Text.Json.Serialization;

namespace DortaRia.Common.TripOptimize.Contract
{
    [DataContract]
    public class TimeFrame
    {
        [IgnoreDataMember]
        [JsonIgnore]
        public DateTime Start { get; set; }

        [DataMember(Name = "Start")]
        [JsonPropertyName("Start")]
        public string StartStr
        {
            get => Start.ToString("o");
            // ParseExact throws for null or for text not in the exact "o" layout, so a malformed
            // value fails the whole deserialization.
            set => Start = DateTime.ParseExact(value, "o", null);
        }

        [IgnoreDataMember]
        [JsonIgnore]
        public DateTime End { get; set; }

        [DataMember(Name = "End")]
        [JsonPropertyName("End")]
        public string EndStr
        {
            get => End.ToString("o");
            set => End = DateTime.ParseExact(value, "o", null);
        }
    }
}
