/*
 * Data contract pairing a result state with the configuration file bytes returned alongside it.
 */
using System.Runtime.Serialization;

namespace MobileDevicePortal
{
    [DataContract]
    public class ConfigurationFileResponse
    {
        [DataMember]
        public ConfigurationFileResponseState State { get; set; }
        [DataMember]
        public byte[] Data { get; set; }
    }
}
