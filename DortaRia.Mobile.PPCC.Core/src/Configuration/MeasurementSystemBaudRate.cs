/*
 * Lists measurement system baud rates from 4800 to 115200, each value equal to its rate.
 */
namespace DortaRia.Mobile.Ppcc.Core.Configuration
{
    public enum MeasurementSystemBaudRate
    {
        b__4800 = 4800,
        b__9600 = 9600,
        b_19200 = 19200,
        b_38400 = 38400,
        b_57600 = 57600,
        b115200 = 115200
    }
}
