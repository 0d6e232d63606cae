/*
 * String name and value pair, serialized under these property names.
 */
namespace DortaRia.Common.TripOptimize.OrtecOptimization.Classes
{
    public class OrtecCapability
    {
        public string name { get; set; }
        public string value { get; set; }
    }
}
