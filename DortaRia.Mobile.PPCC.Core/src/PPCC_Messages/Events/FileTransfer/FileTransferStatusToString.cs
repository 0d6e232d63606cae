/*
 * Maps each FileTransferStatus member listed in the switch to a fixed string equal to that
 * member's own name. Any unlisted value falls back to Enum.ToString. The listed cases therefore
 * give the same text Enum.ToString would, without its lookup.
 */
namespace DortaRia.Mobile.Ppcc.Core.PPCC_Messages.Events.FileTransfer
{
	/// <summary>
	///   Extension methods for converting <see cref="FileTransferStatus"/>s to string.
	/// </summary>
	static class FileTransferStatusToString
	{
		#region Methods

		/// <summary>
		///   Converts an <see cref="FileTransferStatus"/> to a string literal.
		/// </summary>
		/// <param name="fileTransferStatus">The <see cref="FileTransferStatus"/> to be converted.</param>
		/// <returns>The string literal corresponding to the given <see cref="FileTransferStatus"/>.</returns>
		public static string ToStringLiteral(this FileTransferStatus fileTransferStatus)
		{
			// A case label can appear only once, so each member listed here maps to exactly one
			// literal.
			switch (fileTransferStatus) {
				case FileTransferStatus.NotQueued:
					return "NotQueued";
				case FileTransferStatus.Queue:
					return "Queue";
				// The progress steps rise in 5 percent increments from 00 to 95. Completion is
				// reported by Finished, not by a 100 percent step.
				case FileTransferStatus.Transfer00Percent:
					return "Transfer00Percent";
				case FileTransferStatus.Transfer05Percent:
					return "Transfer05Percent";
				case FileTransferStatus.Transfer10Percent:
					return "Transfer10Percent";
				case FileTransferStatus.Transfer15Percent:
					return "Transfer15Percent";
				case FileTransferStatus.Transfer20Percent:
					return "Transfer20Percent";
				case FileTransferStatus.Transfer25Percent:
					return "Transfer25Percent";
				case FileTransferStatus.Transfer30Percent:
					return "Transfer30Percent";
				case FileTransferStatus.Transfer35Percent:
					return "Transfer35Percent";
				case FileTransferStatus.Transfer40Percent:
					return "Transfer40Percent";
				case FileTransferStatus.Transfer45Percent:
					return "Transfer45Percent";
				case FileTransferStatus.Transfer50Percent:
					return "Transfer50Percent";
				case FileTransferStatus.Transfer55Percent:
					return "Transfer55Percent";
				case FileTransferStatus.Transfer60Percent:
					return "Transfer60Percent";
				case FileTransferStatus.Transfer65Percent:
					return "Transfer65Percent";
				case FileTransferStatus.Transfer70Percent:
					return "Transfer70Percent";
				case FileTransferStatus.Transfer75Percent:
					return "Transfer75Percent";
				case FileTransferStatus.Transfer80Percent:
					return "Transfer80Percent";
				case FileTransferStatus.Transfer85Percent:
					return "Transfer85Percent";
				case FileTransferStatus.Transfer90Percent:
					return "Transfer90Percent";
				case FileTransferStatus.Transfer95Percent:
					return "Transfer95Percent";
				case FileTransferStatus.Finished:
					return "Finished";
				// The error members keep their Error_ prefix and underscores in the returned text,
				// exactly as in their names.
				case FileTransferStatus.Error_FileNotFound:
					return "Error_FileNotFound";
				case FileTransferStatus.Error_Transfer:
					return "Error_Transfer";
				case FileTransferStatus.Error_TimeoutNoWorkingConnection:
					return "Error_TimeoutNoWorkingConnection";
				case FileTransferStatus.Error_StreamRead:
					return "Error_StreamRead";
				case FileTransferStatus.Error_StreamWrite:
					return "Error_StreamWrite";
				case FileTransferStatus.Error_Canceled:
					return "Error_Canceled";
				case FileTransferStatus.Error_Unknown:
					return "Error_Unknown";
				case FileTransferStatus.Error_CouldntOpenFile:
					return "Error_CouldntOpenFile";
				default:
					// A member added to the enum but not to this switch still gets its name here,
					// so a missing case changes only the lookup path, not the text. A cast integer
					// that matches no member prints as its number.
					return fileTransferStatus.ToString();
			}
		}

		#endregion
	}
}
