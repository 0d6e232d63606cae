/*
 * Price source choice; 0 means there is no external source.
 */
namespace DortaRia.Common.DB.Enums
{
    public enum ExternalPriceSource
    {
        None = 0,
        Dummy = 1,
        Enterprise = 2
    }
}
