namespace DortaRia.Mobile.Ppcc.Core.CustomerImages
{
    /// <summary>
    /// Downloads one customer image into TargetPath; answered with the task id, the result follows
    /// as EventCustomerImageDownloaded.
    /// </summary>
    public class DownloadCustomerImageRequest : PPCC_Messages.IPpccCmd
    {
        public int CustomerImageId { get; }
        public string TargetPath { get; }
        /// <summary>
        /// File name without extension; null means the image id.
        /// </summary>
        public string ImageName { get; }

        public DownloadCustomerImageRequest(int customerImageId, string targetPath, string imageName)
        {
            CustomerImageId = customerImageId;
            TargetPath = targetPath;
            ImageName = imageName;
        }
    }
}
