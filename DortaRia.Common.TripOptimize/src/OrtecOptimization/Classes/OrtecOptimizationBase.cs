/*
 * Fields shared by the request and both responses: a reference string and an error.
 */
namespace DortaRia.Common.TripOptimize.OrtecOptimization.Classes
{
    public class OrtecOptimizationBase
    {
        public string requestReference { get; set; }
        public OrtecError error { get; set; }
    }
}
