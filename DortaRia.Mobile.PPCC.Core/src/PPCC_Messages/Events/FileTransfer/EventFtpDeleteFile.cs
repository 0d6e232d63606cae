/*
 * Reports the FileTransferStatus of an FTP delete for one task; Ended and Error come from the
 * shared EventFtpTransfer classifiers.
 */
using DortaRia.Common;

namespace DortaRia.Mobile.Ppcc.Core.PPCC_Messages.Events.FileTransfer
{
	public class EventFtpDeleteFile : PpccEventAboutTask
	{
		/// <summary>
		/// Starts at NotQueued, so an event built with the parameterless constructor reports Ended
		/// false and Error false.
		/// </summary>
		public FileTransferStatus Status = FileTransferStatus.NotQueued;
		public override string LogCategory => MobileLogging.LogCategory.ServerCommunication;

		public EventFtpDeleteFile()
		{ }

		public EventFtpDeleteFile(int taskID, FileTransferStatus status) : base(taskID)
		{
			this.Status = status;
		}

		public override string ToString()
		{
			return string.Format("FTPDelFile: {0} {1}", this.TaskId, FileTransferStatusToString.ToStringLiteral(this.Status));
		}

		public override bool Ended { get { return EventFtpTransfer.TaskEnded(this.Status); } }
		public override bool Error { get { return EventFtpTransfer.TaskError(this.Status); } }
	}
}
