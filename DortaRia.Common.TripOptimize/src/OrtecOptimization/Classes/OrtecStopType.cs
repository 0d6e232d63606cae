/*
 * Stop kinds: task, delivery, pickup or depot.
 */
namespace DortaRia.Common.TripOptimize.OrtecOptimization.Classes
{
    public enum OrtecStopType
    {
        task,
        delivery,
        pickup,
        depot
    }
}
