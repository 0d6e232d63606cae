/*
 * Metric is zero and so the default; Imperial is one.
 */
namespace DortaRia.Common.DB.Enums
{
    public enum UnitType
    {
        Metric,
        Imperial
    }
}
