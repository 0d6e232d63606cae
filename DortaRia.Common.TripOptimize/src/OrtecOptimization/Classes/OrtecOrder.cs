/*
 * Order record for the routing request: time window bounds as strings, a fixed service time in
 * seconds, an address id, a type, quantities and a priority. Property names serialize exactly as
 * written.
 */
using System.Collections.Generic;

namespace DortaRia.Common.TripOptimize.OrtecOptimization.Classes
{
    public class OrtecOrder
    {
        public string timeWindowFrom { get; set; }
        public string timeWindowTill { get; set; }
        public int fixedDurationInSec { get; set; }
        public string addressId { get; set; }
        public string type { get; set; }
        public string id { get; set; }
        public string position { get; set; }
        public int cluster { get; set; }
        public List<OrtecQuantity> quantities { get; set; }
        public string priority { get; set; }
    }
}
