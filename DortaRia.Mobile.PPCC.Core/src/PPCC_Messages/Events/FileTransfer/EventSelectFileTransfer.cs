using DortaRia.Common;

namespace DortaRia.Mobile.Ppcc.Core.PPCC_Messages.Events.FileTransfer
{
	/// <summary>
	/// Reports which file-transfer type was selected.
	/// </summary>
	public class EventSelectFileTransfer : PPCCEvent
	{
		public TypFileTransfer FileTransfer { get; set; }

		public override string LogCategory => MobileLogging.LogCategory.ServerCommunication;

		public EventSelectFileTransfer(TypFileTransfer fileTransfer)
		{
			this.FileTransfer = fileTransfer;
		}
		public EventSelectFileTransfer()
		{ }

		public override string ToString()
		{
			return "FTPSelectFile: " + this.FileTransfer.ToString();
		}
	}
}
