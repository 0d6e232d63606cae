/*
 * True when typ holds all bits of typElement; Unknown (0) always matches.
 */
namespace DortaRia.Common.DB.Enums;

public static class DeviceTypExtensions
{
    public static bool Contains(this DeviceTyp typ, DeviceTyp typElement)
    {
        return (typ & typElement) == typElement;
    }
}
