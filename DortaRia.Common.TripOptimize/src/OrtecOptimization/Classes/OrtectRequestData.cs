/*
 * Request payload grouping addresses, depots, orders and routes. Routes point at addresses through
 * startAddressId and finishAddressId.
 */
using System.Collections.Generic;

namespace DortaRia.Common.TripOptimize.OrtecOptimization.Classes
{
    public class OrtectRequestData
    {
        public List<OrtecAddress> addresses { get; set; }
        public List<OrtecDepot> depots { get; set; }
        public List<OrtecOrder> orders { get; set; }
        public List<OrtecRequestRoute> routes { get; set; }
    }
}
