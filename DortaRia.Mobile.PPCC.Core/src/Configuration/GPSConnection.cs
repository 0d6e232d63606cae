/*
 * Names the GPS connection sources with explicit values, from None at 0 to SwitchBox2 at 6.
 */
namespace DortaRia.Mobile.Ppcc.Core.Configuration
{
    public enum GPSConnection
    {
        None = 0,
        SwitchBox = 1,
        Bluetooth = 2,
        Internal = 3,
        UseOnlySpecificPort = 4,
        WindowsDriver = 5,
        SwitchBox2 = 6
    }
}
