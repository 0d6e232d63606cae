/*
 * Data contract describing one trailer's usage state and number, together with the vehicle number
 * and device id of its current truck.
 */
using System.Runtime.Serialization;
using DortaRia.Common.DB.Enums;

namespace Fahrverkauf.Server.Watcher.MobileDeviceWebService.Contract
{
    [DataContract]
    public class TrailerState
    {
        [DataMember]
        public int Id { get; set; }

        [DataMember]
        public UsageState State { get; set; }

        [DataMember]
        public string CurrentTruckVehicleNumber { get; set; }

        [DataMember]
        public int CurrentTruckDeviceId { get; set; }

        [DataMember]
        public string TrailerNumber { get; set; }
    }
}
