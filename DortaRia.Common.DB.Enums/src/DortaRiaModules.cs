/*
 * Three module identifiers stored as int, numbered one to three.
 */
namespace DortaRia.Common.DB.Enums
{
    public enum DortaRiaModules : int
    {
        StrappingChartProfile = 1,
        SiteImages = 2,
        GermanCashRegistration = 3
    }
}
