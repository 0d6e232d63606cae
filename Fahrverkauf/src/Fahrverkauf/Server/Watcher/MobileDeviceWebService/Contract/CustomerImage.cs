/*
 * Data contract carrying one stored image for a customer, with its name, raw bytes and
 * modification time. The timestamp travels only as the invariant-culture string ModifiedDateStr;
 * the DateTime itself is hidden from both serializers.
 */
using System;
using System.Globalization;
using System.Runtime.Serialization;
using System.Text.Json.Serialization;

namespace Fahrverkauf.Server.Watcher.MobileDeviceWebService.Contract
{
    [DataContract]
    public class CustomerImage
    {
        [DataMember]
        public int Id { get; set; }

        [DataMember]
        public int CustomerId { get; set; }

        [DataMember]
        public int CustomerPos { get; set; }

        [DataMember]
        public string ImageName { get; set; }

        [DataMember]
        public byte[] ImageContent { get; set; }

        [IgnoreDataMember]
        [JsonIgnore]
        public DateTime ModifiedDate { get; set; }

        [DataMember(Name = nameof(ModifiedDate))]
        [JsonPropertyName(nameof(ModifiedDate))]
        public string ModifiedDateStr
        {
            // Format "s" gives yyyy-MM-ddTHH:mm:ss, so fractional seconds and the DateTime kind
            // are lost on a round trip.
            get => ModifiedDate.ToString("s", CultureInfo.InvariantCulture);
            set => ModifiedDate = DateTime.Parse(value, CultureInfo.InvariantCulture);
        }
    }
}
