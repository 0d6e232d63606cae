/*
 * Names the supported external box devices, with None as the zero default.
 */
namespace DortaRia.Mobile.Ppcc.Core.Configuration
{
    public enum ExternalBoxDevice
    {
        None = 0,
        SquarellBox = 1,
        BaseEngineeringRfidScanner = 2,
    }
}
