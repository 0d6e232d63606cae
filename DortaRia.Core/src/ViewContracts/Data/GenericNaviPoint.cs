/*
 * A named navigation point with coordinates and an address string; ToString shows the address
 * reformatted by FormatAddress.
 */
using System.Text;

namespace DortaRia.Core.ViewContracts.Data
{
    public class GenericNaviPoint
    {
        public double Latitude { get; set; }

        public double Longitude { get; set; }

        public string Address { get; set; }

        public string Name { get; set; }

        public override string ToString()
        {
            return FormatAddress();
        }

        public string FormatAddress()
        {
            var split = Address.Split(',');
            var builder = new StringBuilder();
            // An address with fewer than four comma-separated parts is returned unchanged.
            if (split.Length < 4)
            {
                return Address;
            }

            // format first line
            // Format: {StreetName} {BuildingNr}, {Region} {Country}
            builder.AppendFormat("{0} {1}, {2} {3}",
                split[2], // streetname
                split[3], // building nr.
                split[1], // region
                split[0]);// country
            // format additional lines

            if (split.Length > 4)
            {
                // For "DE,Bavaria,Main St,5,Munich,80331", the result is "Main St 5, Bavaria DE",
                // then a new line holding "(Munich, 80331)".
                builder.AppendLine();
                // Format {City}, {District}, {Postalcode}, {Locality}
                builder.Append("(");
                for (int i = 4; i < split.Length; i++)
                {
                    builder.AppendFormat("{0}, ", split[i]);
                }

                // Removes the trailing ", " left by the loop.
                builder.Remove(builder.Length - 2, 2);
                builder.Append(")");
            }

            return builder.ToString();
        }
    }
}
