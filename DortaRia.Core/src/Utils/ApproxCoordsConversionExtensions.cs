/*
 * Converts between meters and coordinate units by a fixed factor of 100000, so 250 meters becomes
 * 0.0025 and back.
 */
namespace DortaRia.Core.Utils
{
    public static class ApproxCoordsConversionExtensions
    {
        public const double MeterToCoordDivisionFactor = 100000;

        public static double MetersToCoords(this double value)
        {
            return value / MeterToCoordDivisionFactor;
        }

        public static double CoordsToMeters(this double value)
        {
            return value * MeterToCoordDivisionFactor;
        }
    }

}
