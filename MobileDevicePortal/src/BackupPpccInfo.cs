/*
 * Data contract that serializes a device identifier, a company name and raw configuration bytes.
 */
using System.Runtime.Serialization;

namespace MobileDevicePortal
{
    [DataContract]
    public class BackupPpccInfo
    {
        [DataMember]
        public string MobileDeviceIdentifier { get; set; }
        [DataMember]
        public string CompanyName { get; set; }
        [DataMember]
        public byte[] PpccConfig { get; set; }
    }
}
