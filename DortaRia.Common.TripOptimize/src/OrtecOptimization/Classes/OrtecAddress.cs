/*
 * Address record: coordinates plus the id that orders and depots refer to.
 */
namespace DortaRia.Common.TripOptimize.OrtecOptimization.Classes
{
    public class OrtecAddress
    {
        public double @long { get; set; }
        public double lat { get; set; }
        public string id { get; set; }
    }
}
