/*
 * One vehicle route in the request data. It carries an id, start and finish time limits as
 * strings, duration and trip caps, capabilities, capacities, start and finish address ids, and
 * cost sets. Nullable numbers let a serializer that ignores nulls leave them out.
 */
using System.Collections.Generic;

namespace DortaRia.Common.TripOptimize.OrtecOptimization.Classes
{
    public class OrtecRequestRoute
    {
        public string id { get; set; }
        public string earliestStartDateTime { get; set; }
        public string latestStartDateTime { get; set; }
        public string latestFinishDateTime { get; set; }
        public int? maxDurationInMinutes { get; set; }
        public int? maxNofTrips { get; set; }
        public List<OrtecCapability> capabilities { get; set; }
        public double? speedFactor { get; set; }
        public List<OrtecCapacity> capacities { get; set; }
        public string startAddressId { get; set; }
        public string finishAddressId { get; set; }
        public string calculationContext { get; set; }
        public double? stopTimeFactor { get; set; }
        public List<OrtecCostSet> costSet { get; set; }
    }
}
