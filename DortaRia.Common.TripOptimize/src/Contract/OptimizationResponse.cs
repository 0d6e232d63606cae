/*
 * Data contract for a result: the trip, a success flag and an error text.
 */
using System.Runtime.Serialization;

namespace DortaRia.Common.TripOptimize.Contract
{
    [DataContract]
    public class OptimizationResponse
    {
        [DataMember]
        public Trip Trip { get; set; }

        [DataMember]
        public bool Success { get; set; }

        [DataMember]
        public string Error { get; set; }
    }
}
