/*
 * Reports the FileTransferStatus of an FTP transfer for one task. It also owns the two static
 * classifiers, TaskEnded and TaskError, which this event and the connection-request, delete and
 * file-size events use to turn a status into their Ended and Error flags. Queue and the
 * TransferNNPercent steps mean the task is still running, and Finished is the only listed success
 * end.
 */
using DortaRia.Common;

namespace DortaRia.Mobile.Ppcc.Core.PPCC_Messages.Events.FileTransfer
{
	public class EventFtpTransfer : PpccEventAboutTask
	{
		/// <summary>
		/// Defaults to NotQueued, which both classifiers treat as not ended and not an error.
		/// </summary>
		public FileTransferStatus Status = FileTransferStatus.NotQueued;
		public override string LogCategory => MobileLogging.LogCategory.ServerCommunication;

		public EventFtpTransfer()
		{ }

		public EventFtpTransfer(int taskID, FileTransferStatus status) : base(taskID)
		{
			this.Status = status;
		}

		public override string ToString()
		{
			return "FTPTrans: " + this.TaskId.ToString() + " " + FileTransferStatusToString.ToStringLiteral(this.Status);
		}

		/// <summary>
		/// Returns false for every waiting or progress state and true for Finished and the listed
		/// errors. The default branch also returns true, so Error_FileNotFound and any other
		/// unlisted value count as ended.
		/// </summary>
		public static bool TaskEnded(FileTransferStatus status)
		{
			switch (status) {
				case FileTransferStatus.NotQueued:
				case FileTransferStatus.Queue:
				case FileTransferStatus.Transfer00Percent:
				case FileTransferStatus.Transfer05Percent:
				case FileTransferStatus.Transfer10Percent:
				case FileTransferStatus.Transfer15Percent:
				case FileTransferStatus.Transfer20Percent:
				case FileTransferStatus.Transfer25Percent:
				case FileTransferStatus.Transfer30Percent:
				case FileTransferStatus.Transfer35Percent:
				case FileTransferStatus.Transfer40Percent:
				case FileTransferStatus.Transfer45Percent:
				case FileTransferStatus.Transfer50Percent:
				case FileTransferStatus.Transfer55Percent:
				case FileTransferStatus.Transfer60Percent:
				case FileTransferStatus.Transfer65Percent:
				case FileTransferStatus.Transfer70Percent:
				case FileTransferStatus.Transfer75Percent:
				case FileTransferStatus.Transfer80Percent:
				case FileTransferStatus.Transfer85Percent:
				case FileTransferStatus.Transfer90Percent:
				case FileTransferStatus.Transfer95Percent:
					return false;

				case FileTransferStatus.Finished:
				case FileTransferStatus.Error_Transfer:
				case FileTransferStatus.Error_TimeoutNoWorkingConnection:
				case FileTransferStatus.Error_StreamRead:
				case FileTransferStatus.Error_StreamWrite:
				case FileTransferStatus.Error_Canceled:
				case FileTransferStatus.Error_Unknown:
				case FileTransferStatus.Error_CouldntOpenFile:
				default:
					return true;
			}
		}

		/// <summary>
		/// Returns false for the waiting and progress states and for Finished, and true for the
		/// listed errors. The default also returns true, so Error_TimeoutNoWorkingConnection, which
		/// is not listed here, still counts as an error.
		/// </summary>
		public static bool TaskError(FileTransferStatus status)
		{
			switch (status) {
				case FileTransferStatus.NotQueued:
				case FileTransferStatus.Queue:
				case FileTransferStatus.Transfer00Percent:
				case FileTransferStatus.Transfer05Percent:
				case FileTransferStatus.Transfer10Percent:
				case FileTransferStatus.Transfer15Percent:
				case FileTransferStatus.Transfer20Percent:
				case FileTransferStatus.Transfer25Percent:
				case FileTransferStatus.Transfer30Percent:
				case FileTransferStatus.Transfer35Percent:
				case FileTransferStatus.Transfer40Percent:
				case FileTransferStatus.Transfer45Percent:
				case FileTransferStatus.Transfer50Percent:
				case FileTransferStatus.Transfer55Percent:
				case FileTransferStatus.Transfer60Percent:
				case FileTransferStatus.Transfer65Percent:
				case FileTransferStatus.Transfer70Percent:
				case FileTransferStatus.Transfer75Percent:
				case FileTransferStatus.Transfer80Percent:
				case FileTransferStatus.Transfer85Percent:
				case FileTransferStatus.Transfer90Percent:
				case FileTransferStatus.Transfer95Percent:
				case FileTransferStatus.Finished:
					return false;

				case FileTransferStatus.Error_FileNotFound:
				case FileTransferStatus.Error_Transfer:
				case FileTransferStatus.Error_StreamRead:
				case FileTransferStatus.Error_StreamWrite:
				case FileTransferStatus.Error_Canceled:
				case FileTransferStatus.Error_Unknown:
				case FileTransferStatus.Error_CouldntOpenFile:
					return true;

				default:
					return true;
			}
		}

		/// <summary>
		/// Example: Transfer50Percent gives Ended false and Error false; Finished gives true and
		/// false; Error_Canceled gives true and true.
		/// </summary>
		public override bool Ended { get { return TaskEnded(this.Status); } }
		public override bool Error { get { return TaskError(this.Status); } }
	}
}
