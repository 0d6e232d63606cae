/*
 * Names the serial settings: baud rate, read timeout and write timeout.
 */
namespace DortaRia.Mobile.Registers.Shared.IO.Contracts
{
    public enum SerialDeviceConfiguration
    {
        BaudRate,
        ReadTimeout,
        WriteTimeout
    }
}
