/*
 * Maps each UploadStatus member listed in the switch to a fixed string equal to that member's own
 * name. Any unlisted value falls back to Enum.ToString. The listed cases therefore give the same
 * text Enum.ToString would, without its lookup.
 */
namespace DortaRia.Mobile.Ppcc.Core.PPCC_Messages.Events.FileTransfer
{
	/// <summary>
	///   Extension methods for converting <see cref="UploadStatus"/>s to string.
	/// </summary>
	static class UploadStatusToString
	{
		#region Methods

		/// <summary>
		///   Converts an <see cref="UploadStatus"/> to a string literal.
		/// </summary>
		/// <param name="uploadStatus">The <see cref="UploadStatus"/> to be converted.</param>
		/// <returns>The string literal corresponding to the given <see cref="UploadStatus"/>.</returns>
		public static string ToStringLiteral(this UploadStatus uploadStatus)
		{
			// A case label can appear only once, so each listed member maps to exactly one
			// literal.
			switch (uploadStatus) {
				case UploadStatus.NotQueued:
					return "NotQueued";
				case UploadStatus.Queue:
					return "Queue";
				// The progress steps rise in 5 percent increments from 00 to 95, and Finished
				// stands for completion.
				case UploadStatus.Transfer00Percent:
					return "Transfer00Percent";
				case UploadStatus.Transfer05Percent:
					return "Transfer05Percent";
				case UploadStatus.Transfer10Percent:
					return "Transfer10Percent";
				case UploadStatus.Transfer15Percent:
					return "Transfer15Percent";
				case UploadStatus.Transfer20Percent:
					return "Transfer20Percent";
				case UploadStatus.Transfer25Percent:
					return "Transfer25Percent";
				case UploadStatus.Transfer30Percent:
					return "Transfer30Percent";
				case UploadStatus.Transfer35Percent:
					return "Transfer35Percent";
				case UploadStatus.Transfer40Percent:
					return "Transfer40Percent";
				case UploadStatus.Transfer45Percent:
					return "Transfer45Percent";
				case UploadStatus.Transfer50Percent:
					return "Transfer50Percent";
				case UploadStatus.Transfer55Percent:
					return "Transfer55Percent";
				case UploadStatus.Transfer60Percent:
					return "Transfer60Percent";
				case UploadStatus.Transfer65Percent:
					return "Transfer65Percent";
				case UploadStatus.Transfer70Percent:
					return "Transfer70Percent";
				case UploadStatus.Transfer75Percent:
					return "Transfer75Percent";
				case UploadStatus.Transfer80Percent:
					return "Transfer80Percent";
				case UploadStatus.Transfer85Percent:
					return "Transfer85Percent";
				case UploadStatus.Transfer90Percent:
					return "Transfer90Percent";
				case UploadStatus.Transfer95Percent:
					return "Transfer95Percent";
				case UploadStatus.Finished:
					return "Finished";
				case UploadStatus.Error_Canceled:
					return "Error_Canceled";
				case UploadStatus.Error_FileNotFound:
					return "Error_FileNotFound";
				case UploadStatus.Error_UnknownTaskType:
					return "Error_UnknownTaskType";
				// Unlike FileTransferStatus, this enum has Queue_LastError_ members and
				// Error_UnknownTaskType. Each still maps to its own name, prefixes included.
				case UploadStatus.Queue_LastError_Unknown:
					return "Queue_LastError_Unknown";
				case UploadStatus.Queue_LastError_Transfer:
					return "Queue_LastError_Transfer";
				case UploadStatus.Queue_LastError_TimeoutNoWorkingConnection:
					return "Queue_LastError_TimeoutNoWorkingConnection";
				case UploadStatus.Queue_LastError_StreamRead:
					return "Queue_LastError_StreamRead";
				case UploadStatus.Queue_LastError_StreamWrite:
					return "Queue_LastError_StreamWrite";
				case UploadStatus.Queue_LastError_CouldntOpenFile:
					return "Queue_LastError_CouldntOpenFile";
				default:
					// A member added to the enum but not here still gets its name, so only the
					// lookup path differs. A cast integer that matches no member prints as its
					// number.
					return uploadStatus.ToString();
			}
		}

		#endregion
	}
}
