/*
 * Extension that gives fixed names to the four known GpsQuality members; any other value falls
 * back to Enum.ToString, which yields the number for an undefined value.
 */
namespace DortaRia.Mobile.Ppcc.Core.PPCC_Messages
{
    internal static class GpsQualityToString
    {
        public static string ToStringLiteral(this GpsQuality gpsQuality)
        {
            switch (gpsQuality)
            {
                case GpsQuality.Invalid:
                    return "Invalid";
                case GpsQuality.Gps:
                    return "Gps";
                case GpsQuality.Dgps:
                    return "Dgps";
                case GpsQuality.Estimated:
                    return "Estimated";
            }
            return gpsQuality.ToString();
        }
    }
}
