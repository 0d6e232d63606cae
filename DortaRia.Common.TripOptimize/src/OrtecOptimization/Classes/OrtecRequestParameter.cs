/*
 * Name and value pair sent in the request parameter list.
 */
namespace DortaRia.Common.TripOptimize.OrtecOptimization.Classes
{
    public class OrtecRequestParameter
    {
        public string name { get; set; }
        public string value { get; set; }
    }
}
