/*
 * Reports the UploadStatus of an upload task and owns its own TaskEnded and TaskError classifiers,
 * which Ended and Error apply to the current Status field on every read. Unlike the FTP events,
 * Status has no initializer, so the parameterless constructor leaves the enum's default value.
 */
using DortaRia.Common;

namespace DortaRia.Mobile.Ppcc.Core.PPCC_Messages.Events.FileTransfer
{
	public class EventUpload : PpccEventAboutTask
	{
		public UploadStatus Status;
		public override string LogCategory => MobileLogging.LogCategory.ServerCommunication;

		public EventUpload()
		{ }

		public EventUpload(int taskID, UploadStatus status)
			: base(taskID)
		{
			this.Status = status;
		}

		public override string ToString()
		{
			return "EvtUpl: " + this.TaskId.ToString() + " " + UploadStatusToString.ToStringLiteral(this.Status);
		}

		/// <summary>
		/// Example: Transfer40Percent gives Ended false and Error false; Queue_LastError_StreamRead
		/// gives false and true; Error_FileNotFound gives true and true.
		/// </summary>
		public override bool Ended { get { return TaskEnded(this.Status); } }
		public override bool Error { get { return TaskError(this.Status); } }

		/// <summary>
		/// The waiting, progress and Queue_LastError states return false. Finished,
		/// Error_FileNotFound, Error_UnknownTaskType and any unlisted value return true, the last
		/// through the default branch.
		/// </summary>
		public static bool TaskEnded(UploadStatus status)
		{
			switch (status)
			{
				case UploadStatus.NotQueued:
				case UploadStatus.Queue:
				case UploadStatus.Transfer00Percent:
				case UploadStatus.Transfer05Percent:
				case UploadStatus.Transfer10Percent:
				case UploadStatus.Transfer15Percent:
				case UploadStatus.Transfer20Percent:
				case UploadStatus.Transfer25Percent:
				case UploadStatus.Transfer30Percent:
				case UploadStatus.Transfer35Percent:
				case UploadStatus.Transfer40Percent:
				case UploadStatus.Transfer45Percent:
				case UploadStatus.Transfer50Percent:
				case UploadStatus.Transfer55Percent:
				case UploadStatus.Transfer60Percent:
				case UploadStatus.Transfer65Percent:
				case UploadStatus.Transfer70Percent:
				case UploadStatus.Transfer75Percent:
				case UploadStatus.Transfer80Percent:
				case UploadStatus.Transfer85Percent:
				case UploadStatus.Transfer90Percent:
				case UploadStatus.Transfer95Percent:
				// Queue_LastError_StreamNotReadable is in this list, so it does not reach default and
				// does not count as ended.
				case UploadStatus.Queue_LastError_StreamNotReadable:
				case UploadStatus.Queue_LastError_Unknown:
				case UploadStatus.Queue_LastError_Transfer:
				case UploadStatus.Queue_LastError_TimeoutNoWorkingConnection:
				case UploadStatus.Queue_LastError_StreamRead:
				case UploadStatus.Queue_LastError_StreamWrite:
				case UploadStatus.Queue_LastError_CouldntOpenFile:
					return false;

				case UploadStatus.Finished:
				case UploadStatus.Error_FileNotFound:
				case UploadStatus.Error_UnknownTaskType:
				default:
					return true;
			}
		}

		/// <summary>
		/// Only the waiting and progress states and Finished return false; the two Error_ states,
		/// every Queue_LastError state and any unlisted value return true.
		/// </summary>
		public static bool TaskError(UploadStatus status)
		{
			switch (status)
			{
				case UploadStatus.NotQueued:
				case UploadStatus.Queue:
				case UploadStatus.Transfer00Percent:
				case UploadStatus.Transfer05Percent:
				case UploadStatus.Transfer10Percent:
				case UploadStatus.Transfer15Percent:
				case UploadStatus.Transfer20Percent:
				case UploadStatus.Transfer25Percent:
				case UploadStatus.Transfer30Percent:
				case UploadStatus.Transfer35Percent:
				case UploadStatus.Transfer40Percent:
				case UploadStatus.Transfer45Percent:
				case UploadStatus.Transfer50Percent:
				case UploadStatus.Transfer55Percent:
				case UploadStatus.Transfer60Percent:
				case UploadStatus.Transfer65Percent:
				case UploadStatus.Transfer70Percent:
				case UploadStatus.Transfer75Percent:
				case UploadStatus.Transfer80Percent:
				case UploadStatus.Transfer85Percent:
				case UploadStatus.Transfer90Percent:
				case UploadStatus.Transfer95Percent:
				case UploadStatus.Finished:
					return false;

				case UploadStatus.Error_FileNotFound:
				case UploadStatus.Error_UnknownTaskType:
				// The Queue_LastError states count as errors here, although TaskEnded treats them
				// as not ended, so Error can be true while Ended is false.
				case UploadStatus.Queue_LastError_Unknown:
				case UploadStatus.Queue_LastError_Transfer:
				case UploadStatus.Queue_LastError_TimeoutNoWorkingConnection:
				case UploadStatus.Queue_LastError_StreamRead:
				case UploadStatus.Queue_LastError_StreamWrite:
				case UploadStatus.Queue_LastError_StreamNotReadable:
				case UploadStatus.Queue_LastError_CouldntOpenFile:
					return true;

				default:
					return true;
			}
		}
	}
}
