namespace DortaRia.Mobile.Ppcc.Core.PPCC_Manage
{
    /// <summary>
    /// Queues a file for upload to the server under the given name.
    /// </summary>
    public interface IFileUploader
    {
        /// <returns>TaskId, can be -1 if insertion failed.</returns>
        int UploadFile(string filePath, string fileNameOnServer);
    }
}
