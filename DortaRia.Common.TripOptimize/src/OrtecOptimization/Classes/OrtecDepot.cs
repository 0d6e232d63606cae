/*
 * Depot record that refers to an address by id and holds fixed loading and unloading durations in
 * seconds.
 */
namespace DortaRia.Common.TripOptimize.OrtecOptimization.Classes
{
    public class OrtecDepot
    {
        public string addressId { get; set; }
        public string id { get; set; }
        public int fixedLoadingDurationInSec { get; set; }
        public int fixedUnloadingDurationInSec { get; set; }
    }
}
