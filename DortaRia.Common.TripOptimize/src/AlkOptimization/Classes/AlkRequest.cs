/*
 * Top-level request body holding the optimization settings and the route with its stops and
 * options.
 */
namespace DortaRia.Common.TripOptimize.AlkOptimization.Classes
{
    public class AlkRequest
    {
        public AlkOptimizationSettings Settings { get; set; }

        public AlkTimeWindowRoute Route { get; set; }
    }
}
