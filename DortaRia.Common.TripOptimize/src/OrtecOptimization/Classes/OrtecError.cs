/*
 * Error code and message read from a service response.
 */
namespace DortaRia.Common.TripOptimize.OrtecOptimization.Classes
{
    public class OrtecError
    {
        public string code { get; set; }
        public string message { get; set; }
    }
}
