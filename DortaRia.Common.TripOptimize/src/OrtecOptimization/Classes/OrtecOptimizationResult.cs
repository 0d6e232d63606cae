/*
 * Final result read after polling: tracking data, the planned routes and the count of orders left
 * unplanned.
 */
namespace DortaRia.Common.TripOptimize.OrtecOptimization.Classes
{
    public class OrtecOptimizationResult : OrtecOptimizationBase
    {
        public OrtecTrackingData trackingData { get; set; }
        public OrtecOutputPlan outputPlan { get; set; }
        public OrtecNotPlannedOrders notPlannedOrders { get; set; }
    }
}
