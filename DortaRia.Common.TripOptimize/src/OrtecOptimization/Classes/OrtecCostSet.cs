/*
 * Named cost entry whose value is held as a double.
 */
namespace DortaRia.Common.TripOptimize.OrtecOptimization.Classes
{
    public class OrtecCostSet
    {
        public string name { get; set; }
        public double value { get; set; }
    }
}
