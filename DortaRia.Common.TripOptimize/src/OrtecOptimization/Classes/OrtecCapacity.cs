/*
 * Integer amount in a named unit, serialized as shown.
 */
namespace DortaRia.Common.TripOptimize.OrtecOptimization.Classes
{
    public class OrtecCapacity
    {
        public string unit { get; set; }
        public int value { get; set; }
    }
}
