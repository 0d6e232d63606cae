/*
 * Reports the GpsDeviceCommandStatus of a GPS-module adjustment for one task and classifies it
 * with its own static TaskEnded and TaskError.
 */
namespace DortaRia.Mobile.Ppcc.Core.PPCC_Messages.Events.GPS
{
	public class EventGpsDeviceAjustingGpsModule : PpccEventAboutTask
	{
		public GpsDeviceCommandStatus Status = GpsDeviceCommandStatus.NotQueued;

		public EventGpsDeviceAjustingGpsModule()
		{ }

		public EventGpsDeviceAjustingGpsModule(int taskID, GpsDeviceCommandStatus status) : base(taskID)
		{
			this.Status = status;
		}

		public override string ToString()
		{
			return "GPSDevAdjGPS " + this.TaskId.ToString() + " " + this.Status.ToString();
		}


		/// <summary>
		/// Example: Transfer gives Ended false and Error false; Finished gives true and false;
		/// Error_Timeout gives true and true.
		/// </summary>
		public override bool Ended { get { return TaskEnded(this.Status); } }
		public override bool Error { get { return TaskError(this.Status); } }

		/// <summary>
		/// NotQueued, Queue and Transfer mean the task is still running; Finished, the listed
		/// errors and any unlisted value, through the default branch, end the task.
		/// </summary>
		public static bool TaskEnded(GpsDeviceCommandStatus status)
		{
			switch (status) {
				case GpsDeviceCommandStatus.NotQueued:
				case GpsDeviceCommandStatus.Queue:
				case GpsDeviceCommandStatus.Transfer:
					return false;

				case GpsDeviceCommandStatus.Finished:
				case GpsDeviceCommandStatus.Error_Transfer:
				case GpsDeviceCommandStatus.Error_Canceled:
				case GpsDeviceCommandStatus.Error_Timeout:
				case GpsDeviceCommandStatus.Error_Unknown:
					return true;

				default:
					return true;
			}
		}

		/// <summary>
		/// Finished is the only ended state that is not an error; the four Error_ states and the
		/// default branch return true.
		/// </summary>
		public static bool TaskError(GpsDeviceCommandStatus status)
		{
			switch (status) {
				case GpsDeviceCommandStatus.NotQueued:
				case GpsDeviceCommandStatus.Queue:
				case GpsDeviceCommandStatus.Transfer:
				case GpsDeviceCommandStatus.Finished:
					return false;

				case GpsDeviceCommandStatus.Error_Transfer:
				case GpsDeviceCommandStatus.Error_Canceled:
				case GpsDeviceCommandStatus.Error_Timeout:
				case GpsDeviceCommandStatus.Error_Unknown:
					return true;

				default:
					return true;
			}
		}
	}
}
