/*
 * Grades for a path comparison, listed from NearPerfect to ExtremelyDifferent, with Invalid as a
 * separate last value.
 */
namespace DortaRia.Common.Geo.PathAnalysis
{
    public enum PathMatch
    {
        NearPerfect,
        VerySimiliar,
        Similar,
        Different,
        VeryDifferent,
        ExtremelyDifferent,
        Invalid
    }
}
