/*
 * Names the kind of switch box that is connected, with explicit values 0 to 8 and None as the zero
 * default.
 */
namespace DortaRia.Mobile.Ppcc.Core.Configuration
{
    public enum SwitchBoxConnected
    {
        None = 0,
        Connex = 1,
        Munex = 2,
        DataTap = 3,
        WiFi = 4,
        LcrMultiplexer = 5,
        YCableWithBroadcast = 6,
        YCable = 7,
        DebugFileSystem = 8
    }
}
