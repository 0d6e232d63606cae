/*
 * Internal printer link state; Disconnected is value 0 and the default.
 */
namespace DortaRia.Core.Utils.pcControls
{
    internal enum PrinterConnectionStatus
    {
        Disconnected,
        Connected,
        NotCradled
    }
}
