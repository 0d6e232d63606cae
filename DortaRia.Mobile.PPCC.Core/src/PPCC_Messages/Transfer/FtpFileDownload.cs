/*
 * Command naming a server file and the local path to save it to; both are null with the
 * parameterless constructor.
 */
namespace DortaRia.Mobile.Ppcc.Core.PPCC_Messages.Transfer
{
    public class FtpFileDownload : IPpccCmd
    {
        public string FileNameOnServer;
        public string SaveTo;

        public FtpFileDownload()
        {
        }
        public FtpFileDownload(string fileNameOnServer, string saveTo)
        {
            FileNameOnServer = fileNameOnServer;
            SaveTo = saveTo;
        }
    }
}
