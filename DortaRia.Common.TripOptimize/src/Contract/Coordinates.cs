/*
 * Data contract for a position, given as double latitude and longitude.
 */
using System.Runtime.Serialization;

namespace DortaRia.Common.TripOptimize.Contract
{
    [DataContract]
    public class Coordinates
    {
        [DataMember]
        public double Latitude { get; set; }

        [DataMember]
        public double Longitude { get; set; }
    }
}
