/*
 * Kind of device for scan-to-pair; Printer is the only member besides None.
 */
namespace DortaRia.Core.Utils.ScanToPair
{
    public enum DeviceType
    {
        None,
        Printer
    }
}
