/*
 * Reports the FileTransferStatus of an FTP connection request for one task, and reuses the
 * EventFtpTransfer rules to derive Ended and Error.
 */
using DortaRia.Common;

namespace DortaRia.Mobile.Ppcc.Core.PPCC_Messages.Events.FileTransfer
{
	public class EventFtpConnectionRequest : PpccEventAboutTask
	{
		/// <summary>
		/// Only the two-argument constructor sets this, and Status exposes it read-only; the
		/// parameterless constructor leaves the enum's default value.
		/// </summary>
		private FileTransferStatus _status;
		public override string LogCategory => MobileLogging.LogCategory.ServerCommunication;

		public EventFtpConnectionRequest()
		{ }

		public EventFtpConnectionRequest(int taskID, FileTransferStatus status) : base(taskID)
		{
			_status = status;
		}
		public override string ToString()
		{
			return "FtpConnReq: " + this.TaskId.ToString() + " " + this.Status.ToString();
		}
		public FileTransferStatus Status { get { return this._status; } }
		public override bool Ended { get { return EventFtpTransfer.TaskEnded(this._status); } }
		public override bool Error { get { return EventFtpTransfer.TaskError(this._status); } }
	}
}
