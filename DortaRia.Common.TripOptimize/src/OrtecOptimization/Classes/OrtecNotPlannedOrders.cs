/*
 * Count of orders that a result reports as not planned.
 */
namespace DortaRia.Common.TripOptimize.OrtecOptimization.Classes
{
    public class OrtecNotPlannedOrders
    {
        public int nofOrders { get; set; }
    }
}
