/*
 * Holds a postal address and up to three contact phone numbers, and formats them for display. The
 * address can be shown as one comma-separated line or as several newline-separated lines. The
 * phones are joined into a newline-separated block, which is built once and kept in a field that
 * Json.NET serializes.
 */
using System;
using System.Text;
using Newtonsoft.Json;

namespace DortaRia.Core.ViewContracts.Data
{
    [Serializable]
    public abstract class AddressBase
    {
        public string Adr { get; set; }
        public string CityZip { get; set; }
        public string District { get; set; }

        public string AddressSingleLine => FormatAddress(", ");
        public string AddressMultiLine => FormatAddress("\n");

        public string AddressMultiLineWithoutDistrict => FormatAddress("\n", false);

        /// <summary>
        /// Adr and District are each followed by the separator only when non-empty, and CityZip
        /// always closes the text; e.g. Adr "Main St 1", empty District and CityZip "1000 Town"
        /// with ", " give "Main St 1, 1000 Town".
        /// </summary>
        private string FormatAddress(string separator, bool includeDistrict = true)
        {
            var sb = new StringBuilder(100);

            if (!string.IsNullOrEmpty(Adr))
            {
                sb.Append(Adr);
                sb.Append(separator);
            }

            if (includeDistrict && !string.IsNullOrEmpty(District))
            {
                sb.Append(District);
                sb.Append(separator);
            }

            sb.Append(CityZip);

            return sb.ToString();
        }

        public string ContactPhone { get; set; }
        public string ContactPhone2 { get; set; }
        public string ContactPhoneMobile { get; set; }

        [JsonProperty]
        private string _contactPhoneNumbers;

        public string ContactPhoneNumbers
        {
            get
            {
                // The block is built only on first read, so later changes to the phone properties
                // are not reflected, and a value restored into the field by JSON is returned as
                // is.
                if (_contactPhoneNumbers == null)
                {
                    var sb = new StringBuilder();
                    if (!string.IsNullOrWhiteSpace(ContactPhone))
                    {
                        sb.AppendLine(ContactPhone);
                    }
                    if (!string.IsNullOrWhiteSpace(ContactPhone2))
                    {
                        sb.AppendLine(ContactPhone2);
                    }
                    if (!string.IsNullOrWhiteSpace(ContactPhoneMobile))
                    {
                        sb.AppendLine(ContactPhoneMobile);
                    }

                    if (sb.Length > Environment.NewLine.Length)
                        sb.Remove(sb.Length - Environment.NewLine.Length, Environment.NewLine.Length);

                    _contactPhoneNumbers = sb.ToString();
                }

                return _contactPhoneNumbers;
            }
        }
    }
}
