/*
 * Amount of one unit carried by an order.
 */
namespace DortaRia.Common.TripOptimize.OrtecOptimization.Classes
{
    public class OrtecQuantity
    {
        public string unit { get; set; }
        public int value { get; set; }
    }
}
