/*
 * Data contract that identifies a customer by the pair of Id and Pos.
 */
using System.Runtime.Serialization;

namespace Fahrverkauf.Server.Watcher.MobileDeviceWebService.Contract
{
    [DataContract]
    public class CustomerKey
    {
        [DataMember]
        public int Id { get; set; }

        [DataMember]
        public int Pos { get; set; }
    }
}
