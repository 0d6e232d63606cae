/*
 * Holds a single server tracking id string.
 */
namespace DortaRia.Common.TripOptimize.OrtecOptimization.Classes
{
    public class OrtecTrackingData
    {
        public string serverTrackingId { get; set; }
    }
}
