/*
 * Pairs a zip file path with the updates it contains; the constructor stores the array as passed.
 */
namespace DortaRia.Mobile.Ppcc.Core.PPCC_Messages
{
    public class UpdateFile
    {
        public string ZIPFilePath;
        public Update[] UpdatesInFile;

        public UpdateFile()
        {
        }

        public UpdateFile(string zipFilePath, Update[] updatesInFile)
        {
            ZIPFilePath = zipFilePath;
            UpdatesInFile = updatesInFile;
        }
    }
}
