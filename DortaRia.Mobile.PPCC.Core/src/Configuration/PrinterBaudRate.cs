/*
 * Lists printer baud rates up to 38400, and each value is the rate itself.
 */
namespace DortaRia.Mobile.Ppcc.Core.Configuration
{
    public enum PrinterBaudRate
    {
        b__4800 = 4800,
        b__9600 = 9600,
        b_19200 = 19200,
        b_38400 = 38400
    }
}
