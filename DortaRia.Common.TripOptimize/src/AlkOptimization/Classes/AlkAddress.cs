/*
 * Postal address of a location. Null parts are left out by the request serializer settings.
 */
namespace DortaRia.Common.TripOptimize.AlkOptimization.Classes
{
    public class AlkAddress
    {
        public string StreetAddress { get; set; }

        public string City { get; set; }

        public string State { get; set; }

        public string Zip { get; set; }
    }
}
