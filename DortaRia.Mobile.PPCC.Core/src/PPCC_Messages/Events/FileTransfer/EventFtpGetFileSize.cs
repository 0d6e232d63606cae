/*
 * Reports the FileTransferStatus of an FTP file-size query for one task, classified by the
 * EventFtpTransfer rules; this event carries no size itself.
 */
using DortaRia.Common;

namespace DortaRia.Mobile.Ppcc.Core.PPCC_Messages.Events.FileTransfer
{
	public class EventFtpGetFileSize : PpccEventAboutTask
	{
		public FileTransferStatus Status = FileTransferStatus.NotQueued;
		public override string LogCategory => MobileLogging.LogCategory.ServerCommunication;

		public EventFtpGetFileSize()
		{ }

		public EventFtpGetFileSize(int taskID, FileTransferStatus status) : base(taskID)
		{
			this.Status = status;
		}

		public override string ToString()
		{
			// ToStringLiteral turns the status into text, unlike the plain enum ToString used by
			// the connection-request event.
			return string.Format("FTPGetFileSize: {0} {1}", this.TaskId, FileTransferStatusToString.ToStringLiteral(this.Status));
		}

		public override bool Ended { get { return EventFtpTransfer.TaskEnded(this.Status); } }
		public override bool Error { get { return EventFtpTransfer.TaskError(this.Status); } }
	}
}
