/*
 * Byte-backed freight types numbered 1 to 3; 0 names none of them.
 */
namespace DortaRia.Common.DB.Enums
{
    public enum DeviceFreightType : byte
    {
        Rundfracht = 1,

        Stichfracht = 2,

        AdBlue = 3,
    }
}
