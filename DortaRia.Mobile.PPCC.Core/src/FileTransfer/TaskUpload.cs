using DortaRia.Mobile.Ppcc.Core.PPCC_Messages.Events.FileTransfer;
using DortaRia.Mobile.Ppcc.Core.Tasks;

namespace DortaRia.Mobile.Ppcc.Core.FileTransfer
{
    /// <summary>
    /// Upload of one file to the server; each status change is sent to the app as EventUpload.
    /// </summary>
    public class TaskUpload : TaskBaseWithStatus
    {
        public string FilePath { get; }

        public string FileNameOnServer { get; }

        /// <summary>
        /// The upload is kept and done after the PPCC has restarted.
        /// </summary>
        public bool UploadAfterPpccRestarts { get; set; }

        public TaskUpload(string filePath, string fileNameOnServer)
        {
            FilePath = filePath;
            FileNameOnServer = fileNameOnServer;

            StatusChanged += (sender, status) =>
                EventManager.SendEvent(new EventUpload(TaskID, (UploadStatus)status));
        }

        public override bool Ended => EventUpload.TaskEnded((UploadStatus)Status);

        public override bool Error => EventUpload.TaskError((UploadStatus)Status);
    }
}
