/*
 * First reply to a posted request, giving the address to poll for the final result.
 */
namespace DortaRia.Common.TripOptimize.OrtecOptimization.Classes
{
    public class OrtecOptimizationResultUri : OrtecOptimizationBase
    {
        public string responseUri { get; set; }
        public OrtecTrackingData trackingData { get; set; }
    }
}
