/*
 * Data contract for a reply that holds a success flag and an error text.
 */
using System.Runtime.Serialization;

namespace MobileDevicePortal
{
    [DataContract]
    public class BackupPpccResponse
    {
        [DataMember]
        public bool Success { get; set; }
        [DataMember]
        public string Error { get; set; }
    }
}
