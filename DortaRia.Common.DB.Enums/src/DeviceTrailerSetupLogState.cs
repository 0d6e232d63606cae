/*
 * Byte-backed trailer change states; 0 means nothing changed.
 */
namespace DortaRia.Common.DB.Enums
{
    public enum DeviceTrailerSetupLogState : byte
    {
        Unchanged = 0,
        Added = 1,
        Removed = 2
    }
}
