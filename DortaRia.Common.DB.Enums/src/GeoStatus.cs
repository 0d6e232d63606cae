/*
 * Byte-backed position origin; 0 is measured, and 1–4 are calculated variants.
 */
namespace DortaRia.Common.DB.Enums
{
    public enum GeoStatus : byte
    {
        Measured = 0,
        CalculatedExact = 1,
        CalculatedRangeInterpolated = 2,
        CalculatedGeometricCenter = 3,
        CalculatedApproximate = 4
    }
}
