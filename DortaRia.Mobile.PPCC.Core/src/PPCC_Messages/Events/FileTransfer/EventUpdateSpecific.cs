/*
 * Reports the UpdateStatus of a specific update for one task. Under the EventUpdate rules every
 * Specific_ state, including Specific_NoUpdate, counts as still running and not an error.
 */
using DortaRia.Common;

namespace DortaRia.Mobile.Ppcc.Core.PPCC_Messages.Events.FileTransfer
{
	public class EventUpdateSpecific : PpccEventAboutTask
	{
		/// <summary>
		/// Starts at NotQueued until the constructor sets it.
		/// </summary>
		public UpdateStatus Status = UpdateStatus.NotQueued;
		public override string LogCategory => MobileLogging.LogCategory.ServerCommunication;

		public EventUpdateSpecific()
		{ }

		public EventUpdateSpecific(int taskID, UpdateStatus status) : base(taskID)
		{
			this.Status = status;
		}

		public override string ToString()
		{
			return "EvtUptSpec: " + this.TaskId.ToString() + " " + this.Status.ToString();
		}

		public override bool Ended { get { return EventUpdate.TaskEnded(this.Status); } }
		public override bool Error { get { return EventUpdate.TaskError(this.Status); } }
	}
}
