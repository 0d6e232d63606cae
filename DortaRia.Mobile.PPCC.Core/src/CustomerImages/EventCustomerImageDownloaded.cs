/*
 * Carries the outcome of one customer image transfer, tagged with the task id it belongs to: the
 * transfer status, the image record and the path of the written file. The constructor only copies
 * its arguments, checking none, and every property stays settable.
 */
using Fahrverkauf.Server.Watcher.MobileDeviceWebService.Contract;
using DortaRia.Mobile.Ppcc.Core.PPCC_Messages.Events;
using DortaRia.Mobile.Ppcc.Core.PPCC_Messages.Events.FileTransfer;

namespace DortaRia.Mobile.Ppcc.Core.CustomerImages
{
    /// <summary>
    /// Result of DownloadCustomerImageRequest: the image's data and the file it was written to.
    /// </summary>
    public class EventCustomerImageDownloaded : PPCCEvent
    {
        public int TaskId { get; set; }
        public FileTransferStatus Status { get; set; }
        public CustomerImage Image { get; set; }
        public string ImagePath { get; set; }

        public EventCustomerImageDownloaded(int taskId, FileTransferStatus status, CustomerImage image, string imagePath)
        {
            TaskId = taskId;
            Status = status;
            Image = image;
            ImagePath = imagePath;
        }
    }
}
