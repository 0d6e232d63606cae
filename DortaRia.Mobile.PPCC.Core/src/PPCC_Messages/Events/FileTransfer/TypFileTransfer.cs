/*
 * Names the file transfer kinds, with None at zero and Https at three.
 */
namespace DortaRia.Mobile.Ppcc.Core.PPCC_Messages.Events.FileTransfer
{
    public enum TypFileTransfer
    {
        None = 0,
        Munex = 1,
        DirectFtp = 2,
        Https = 3
    }
}
