/*
 * Carries a count of queued uploads as a server-communication event; the parameterless constructor
 * leaves the count at zero, and ToString prints it through string interpolation.
 */
using DortaRia.Common;

namespace DortaRia.Mobile.Ppcc.Core.PPCC_Messages.Events.FileTransfer
{
	public class EventUploadsInQueue : PPCCEvent
	{
		public int UploadsInQueue { get; set; }

		public override string LogCategory => MobileLogging.LogCategory.ServerCommunication;

		public EventUploadsInQueue ()
		{ }

		public EventUploadsInQueue(int uploadsInQueue) => this.UploadsInQueue = uploadsInQueue;
		public override string ToString()
		{
			return $"UploadsInQueue: {UploadsInQueue}";
		}
	}
}
