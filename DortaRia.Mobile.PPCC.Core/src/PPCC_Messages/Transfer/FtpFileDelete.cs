/*
 * Command naming one file on the FTP server to delete; the name is null with the parameterless
 * constructor.
 */
namespace DortaRia.Mobile.Ppcc.Core.PPCC_Messages.Transfer
{
    public class FtpFileDelete : IPpccCmd
    {
        public string FileNameOnServer;
        public FtpFileDelete()
        {
        }
        public FtpFileDelete(string fileNameOnServer)
        {
            FileNameOnServer = fileNameOnServer;
        }
    }
}
