/*
 * Names the transfer directions, with Send as the implicit zero default.
 */
namespace DortaRia.Mobile.Ppcc.Core.PPCC_Messages.Events.FileTransfer
{
    public enum TransferDirection
    {
        Send,
        Receive
    }
}
