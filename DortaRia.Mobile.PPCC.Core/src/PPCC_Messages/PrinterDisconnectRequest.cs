/*
 * Disconnect command with a DelayMs value that defaults to 0.
 */
namespace DortaRia.Mobile.Ppcc.Core.PPCC_Messages
{
    public class PrinterDisconnectRequest : IPpccCmd
    {
        public int DelayMs { get; set; }
    }
}
