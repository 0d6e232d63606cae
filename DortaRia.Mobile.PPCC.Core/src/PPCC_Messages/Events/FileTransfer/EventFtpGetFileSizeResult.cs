/*
 * Carries the outcome of a file-size query for one task: the file name and its size, where a
 * negative size marks a missing file.
 */
using DortaRia.Common;

namespace DortaRia.Mobile.Ppcc.Core.PPCC_Messages.Events.FileTransfer
{
	public class EventFtpGetFileSizeResult : PpccEventAboutTask
	{
		public override string LogCategory => MobileLogging.LogCategory.ServerCommunication;

		/// <summary>
		/// FileExist is false for this value, while a size of 0 still counts as an existing empty
		/// file.
		/// </summary>
		public const long FileNotFoundFileSize = -1;
		
		public string FileName;
		public long FileSize;

		public EventFtpGetFileSizeResult()
		{ }

		public EventFtpGetFileSizeResult(int taskID, string fileName, long fileSize) : base(taskID)
		{
			this.FileName = fileName;
			this.FileSize = fileSize;
		}

		public bool FileExist => FileSize >= 0;

		public override string ToString()
		{
			return "FTPGetFileSizeRes: " + this.TaskId.ToString() + " " + this.FileName + " " + this.FileSize.ToString() + " " + this.FileExist.ToString();
		}

		/// <summary>
		/// The event always counts as ended and never as an error, even when FileExist is false.
		/// </summary>
		public override bool Ended { get { return true; } }
		public override bool Error { get { return false; } }
	}
}
