/*
 * Holds the tracking data for one customer image download: its tour, customer key, server task id,
 * planned flag and transfer status, starting as Running.
 */
using Fahrverkauf.Server.Watcher.MobileDeviceWebService.Contract;
using DortaRia.Mobile.Ppcc.Core.PPCC_Messages.Events.FileTransfer;

namespace DortaRia.Core.Work
{
    public class CustomerKeyDownloadTask
    {
        public int TourId { get; set; }
        public CustomerKey CustomerKey { get; set; }
        public int TaskId { get; set; }
        public bool IsPlannedOrder { get; set; }
        public FileTransferStatus Status { get; set; } = FileTransferStatus.Running;
    }
}
