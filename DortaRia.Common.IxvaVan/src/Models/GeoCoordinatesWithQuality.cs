/*
 * A serializable data contract that pairs a latitude and longitude with a GeoStatus value; all
 * three properties are data members.
 */
using System.Runtime.Serialization;
using DortaRia.Common.DB.Enums;

namespace DortaRia.Common.IxvaVan.Models
{
    [DataContract]
    public class GeoCoordinatesWithQuality
    {
        [DataMember]
        public double Latitude { set; get; }

        [DataMember]
        public double Longitude { set; get; }

        [DataMember]
        public GeoStatus Quality { set; get; }
    }
}
