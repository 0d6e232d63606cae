/*
 * Data contract for a postal address. Every property is a serialized DataMember, and all of them
 * are free-form strings.
 */
using System.Runtime.Serialization;

namespace DortaRia.Common.TripOptimize.Contract
{
    [DataContract]
    public class Address
    {
        [DataMember]
        public string Street { get; set; }

        [DataMember]
        public string PostCode { get; set; }

        [DataMember]
        public string City { get; set; }

        [DataMember]
        public string Country { get; set; }
    }
}
