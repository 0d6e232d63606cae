/*
 * Named route sent to the service, holding its stops in list order and its routing options.
 */
using System.Collections.Generic;

namespace DortaRia.Common.TripOptimize.AlkOptimization.Classes
{
    public class AlkTimeWindowRoute
    {
        public string Name { get; set; }

        public List<AlkRequestStop> Stops { get; set; }

        public AlkRouteOptions Options { get; set; }
    }
}
