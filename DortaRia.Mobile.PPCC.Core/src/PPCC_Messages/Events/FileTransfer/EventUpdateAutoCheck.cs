/*
 * Reports the UpdateStatus of an automatic update check for one task. Ended and Error come from
 * the EventUpdate classifiers, so AutoCheck_NoUpdate ends the task without an error.
 */
using DortaRia.Common;

namespace DortaRia.Mobile.Ppcc.Core.PPCC_Messages.Events.FileTransfer
{
	public class EventUpdateAutoCheck : PpccEventAboutTask
	{
		/// <summary>
		/// Starts at NotQueued, which counts as neither ended nor an error.
		/// </summary>
		public UpdateStatus Status = UpdateStatus.NotQueued;
		public override string LogCategory => MobileLogging.LogCategory.ServerCommunication;

		public EventUpdateAutoCheck()
		{ }

		public EventUpdateAutoCheck(int taskID, UpdateStatus status) : base(taskID)
		{
			this.Status = status;
		}

		public override string ToString()
		{
			return "EvtUptAutoCheck: " + this.TaskId.ToString() + " " + this.Status.ToString();
		}

		public override bool Ended { get { return EventUpdate.TaskEnded(this.Status); } }
		public override bool Error { get { return EventUpdate.TaskError(this.Status); } }
	}
}
