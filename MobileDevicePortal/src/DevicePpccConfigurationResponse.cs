/*
 * Data contract for a reply with a success flag, an error text and a nested BackupPpccInfo, which
 * is itself a data contract.
 */
using System.Runtime.Serialization;

namespace MobileDevicePortal
{
    [DataContract]
    public class DevicePpccConfigurationResponse
    {
        [DataMember]
        public bool Success { get; set; }
        [DataMember]
        public string Error { get; set; }
        [DataMember]
        public BackupPpccInfo BackupPpccInfo { get; set; }
    }
}
