/*
 * Quality levels; the negative values -1 and -2 mark invalid or lost data.
 */
namespace DortaRia.Common.DB.Enums
{
    public enum CrawlerEventQuality
    {
        InValid = -1,
        DefaultLevel = 0,
        Low = 1,
        High = 2,
        Dataloss = -2
    }
}
