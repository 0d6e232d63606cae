/*
 * Command pairing a local file path with its file name on the FTP server; both stay null with the
 * parameterless constructor.
 */
namespace DortaRia.Mobile.Ppcc.Core.PPCC_Messages.Transfer
{
    public class FtpFileUpload : IPpccCmd
    {
        public string FilePath;
        public string FileNameOnServer;
        public FtpFileUpload()
        {
        }
        public FtpFileUpload(string filepath, string fileNameOnServer)
        {
            FilePath = filepath;
            FileNameOnServer = fileNameOnServer;
        }
    }
}
