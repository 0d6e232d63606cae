/*
 * Wraps a DeviceUpdateTask value in a server-communication event; the parameterless constructor
 * leaves Status at its default, and ToString prints it after a fixed prefix.
 */
using DortaRia.Common;

namespace DortaRia.Mobile.Ppcc.Core.PPCC_Messages.Events.FileTransfer
{
	public class EventDeviceUpdateTask : PPCCEvent
	{
		public DeviceUpdateTask Status;

		public override string LogCategory => MobileLogging.LogCategory.ServerCommunication;

		public EventDeviceUpdateTask()
		{ }

		public EventDeviceUpdateTask(DeviceUpdateTask status)
		{
			this.Status = status;
		}

		public override string ToString()
		{
			return string.Format("DevUpTask: {0}", this.Status.ToString());
		}
	}
}
