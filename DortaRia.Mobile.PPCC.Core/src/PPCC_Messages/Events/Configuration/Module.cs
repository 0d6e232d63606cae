/*
 * Internal enum naming two modules, with VirtualGpsPort as the zero default.
 */
namespace DortaRia.Mobile.Ppcc.Core.PPCC_Messages.Events.Configuration
{
    internal enum Module
    {
        VirtualGpsPort,
        SerialPort
    }
}
