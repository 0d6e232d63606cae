/*
 * Names the printer connection choices with explicit values 0 to 7, with None as the zero default.
 */
namespace DortaRia.Mobile.Ppcc.Core.Configuration
{
    public enum PrinterConnection
    {
        None = 0,

        IntermecPortA = 1,

        IntermecPortB = 2,

        SwitchBox = 3,

        Bluetooth = 4,

        MeasuringSystem = 5,

        Usb = 6,

        SwitchBox2 = 7
    }
}
