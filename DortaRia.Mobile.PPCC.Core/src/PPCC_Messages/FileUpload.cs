/*
 * Names a local file path and the file name to use on the server; both stay null with the
 * parameterless constructor.
 */
namespace DortaRia.Mobile.Ppcc.Core.PPCC_Messages
{
    public class FileUpload : IPpccCmd
    {
        public string FilePath;
        public string FileNameOnServer;
        public FileUpload()
        {}
        public FileUpload(string filePath, string fileNameOnServer)
        {
            FilePath = filePath;
            FileNameOnServer = fileNameOnServer;
        }
    }

}
