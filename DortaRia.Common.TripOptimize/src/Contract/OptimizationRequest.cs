/*
 * Data contract wrapping the single trip to be optimized.
 */
using System.Runtime.Serialization;

namespace DortaRia.Common.TripOptimize.Contract
{
    [DataContract]
    public class OptimizationRequest
    {
        [DataMember]
        public Trip Trip { get; set; }
    }
}
