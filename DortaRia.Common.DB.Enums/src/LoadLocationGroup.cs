/*
 * Group kinds 0 to 2; an unset value reads as Default.
 */
namespace DortaRia.Common.DB.Enums
{
    public enum LoadLocationGroup
    {
        Default = 0,
        BulkPlant = 1,
        Terminal = 2
    }
}
