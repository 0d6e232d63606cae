/*
 * Single data type at 1; 0 names no member.
 */
namespace DortaRia.Common.DB.Enums
{
    public enum InterfaceDataType
    {
        Order = 1,
    }
}
