/*
 * Data contract for the stock in one trailer compartment. The two timestamps are serialized only
 * through invariant "s" strings that reuse the DateTime property names.
 */
using System;
using System.Text.Json.Serialization;
using System.Globalization;
using System.Runtime.Serialization;

namespace Fahrverkauf.Server.Watcher.MobileDeviceWebService.Contract
{
    [DataContract]
    public class TrailerInventory
    {
        [DataMember]
        public int CompartmentId { get; set; }

        /// <summary>
        /// Unlike the other ids in these contracts, this one may be null.
        /// </summary>
        [DataMember]
        public int? ArticleId { get; set; }

        /// <summary>
        /// A double, while order quantities use decimal.
        /// </summary>
        [DataMember]
        public double Quantity { get; set; }

        [IgnoreDataMember]
        [JsonIgnore]
        public DateTime ChangeDate { get; set;  }

        [IgnoreDataMember]
        [JsonIgnore]
        public DateTime ExportDate { get; set; }

        [DataMember(Name = nameof(ChangeDate))]
        [JsonPropertyName(nameof(ChangeDate))]
        public string ChangeDateStr
        {
            get => ChangeDate.ToString("s", CultureInfo.InvariantCulture);
            // DateTime.Parse throws on null or malformed text, and a value without a zone comes
            // back with Unspecified kind.
            set => ChangeDate = DateTime.Parse(value, CultureInfo.InvariantCulture);
        }

        [DataMember(Name = nameof(ExportDate))]
        [JsonPropertyName(nameof(ExportDate))]
        public string ExportDateStr
        {
            get => ExportDate.ToString("s", CultureInfo.InvariantCulture);
            // Same round trip as ChangeDateStr: seconds precision only, invariant culture.
            set => ExportDate = DateTime.Parse(value, CultureInfo.InvariantCulture);
        }
    }
}
