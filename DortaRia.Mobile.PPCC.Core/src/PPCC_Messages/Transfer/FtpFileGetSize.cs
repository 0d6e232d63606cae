/*
 * Command naming one server file whose size is wanted; the name is null with the parameterless
 * constructor.
 */
namespace DortaRia.Mobile.Ppcc.Core.PPCC_Messages.Transfer
{
    public class FtpFileGetSize : IPpccCmd
    {
        public string FileNameOnServer;
        public FtpFileGetSize()
        {
        }
        public FtpFileGetSize(string fileNameOnServer)
        {
            FileNameOnServer = fileNameOnServer;
        }
    }
}
