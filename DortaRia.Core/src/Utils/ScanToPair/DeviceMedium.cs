/*
 * Connection medium used for scan-to-pair; None is 0 and the default.
 */
namespace DortaRia.Core.Utils.ScanToPair
{
    public enum DeviceMedium
    {
        None,
        Bluetooth
    }
}
