/*
 * Byte-sized source kinds; Unknown is zero and the default.
 */
namespace DortaRia.Common.DB.Enums
{
    public enum SourceType : byte
    {
        Unknown = 0,
        EasyPlanning = 1,
        External = 2,
        Driver = 3
    }
}
