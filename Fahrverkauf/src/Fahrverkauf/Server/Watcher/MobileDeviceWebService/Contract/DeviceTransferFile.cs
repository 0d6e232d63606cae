/*
 * Data contract for a named file exchanged with a device, with its bytes and an Exists flag.
 * ToString prints only the name, never the content.
 */
using System.Runtime.Serialization;

namespace Fahrverkauf.Server.Watcher.MobileDeviceWebService.Contract
{
    [DataContract]
    public class DeviceTransferFile
    {
        [DataMember]
        public string Filename { get; set; }

        [DataMember]
        public byte[] Content { get; set; }

        [DataMember]
        public bool Exists { get; set; }

        public override string ToString()
        {
            return $"DeviceTransferFile[{Filename}]";
        }
    }
}
