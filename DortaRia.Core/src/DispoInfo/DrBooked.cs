/*
 * Byte states starting at 1, so a default zero matches none of them.
 */
namespace DortaRia.Core.DispoInfo
{
    public enum DrBooked : byte
    {
        Open = 1,
        Processed = 2,
        Deleted = 3
    }
}
