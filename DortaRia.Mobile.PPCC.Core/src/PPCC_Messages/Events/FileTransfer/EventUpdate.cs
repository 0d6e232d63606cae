/*
 * Reports the UpdateStatus of an update task. It owns the static TaskEnded and TaskError
 * classifiers, which the auto-check, initialize-data-versions, set-data-versions and specific
 * update events also use. Ended and Error are derived from the current Status field on each read,
 * so changing Status changes both flags.
 */
using DortaRia.Common;

namespace DortaRia.Mobile.Ppcc.Core.PPCC_Messages.Events.FileTransfer
{
	public class EventUpdate : PpccEventAboutTask
	{
		public UpdateStatus Status = UpdateStatus.NotQueued;
		public override string LogCategory => MobileLogging.LogCategory.ServerCommunication;

		public EventUpdate()
		{ }

		public EventUpdate(int taskID, UpdateStatus status) : base(taskID)
		{
			this.Status = status;
		}

		public override string ToString()
		{
			return "EvtUpt: " + this.TaskId.ToString() + " " + this.Status.ToString();
		}

		/// <summary>
		/// Not ended: queueing, the DeviceFound and Specific transfer steps,
		/// AutoCheck_DifferentVersionsFound, UpdateInitialized and every Error_Queue_LastError
		/// state. Ended: AutoCheck_NoUpdate, Finished, RegistrationOutstanding and the blocking and
		/// server errors. The default branch also returns true, so any unlisted value ends the
		/// task.
		/// </summary>
		public static bool TaskEnded(UpdateStatus status)
		{
			switch (status) {
				case UpdateStatus.NotQueued:
				case UpdateStatus.Queue:
				case UpdateStatus.DeviceFound_Transfer_RegCSV:
				case UpdateStatus.DeviceFound_Transfer_ActHos_Total:
				case UpdateStatus.DeviceFound_Transfer_ActHos_Trailer:
				case UpdateStatus.DeviceFound_Transfer_ActHos_Driver:
				case UpdateStatus.DeviceFound_Transfer_EvtGpsFleet:
				case UpdateStatus.DeviceFound_Transfer_AutoIDCards:
				case UpdateStatus.Error_Queue_LastError_Transfer:
				case UpdateStatus.Error_Queue_LastError_TimeoutNoWorkingConnection:
				case UpdateStatus.Error_Queue_LastError_StreamRead:
				case UpdateStatus.Error_Queue_LastError_StreamWrite:
				case UpdateStatus.Error_Queue_LastError_Canceled:
				case UpdateStatus.Error_Queue_LastError_Unknown:
				case UpdateStatus.AutoCheck_DifferentVersionsFound:
				case UpdateStatus.Specific_NoUpdate:
				case UpdateStatus.Specific_SoftwareFound:
				case UpdateStatus.Specific_Transfer_RegCSV:
				case UpdateStatus.Specific_Transfer_Rep:
				case UpdateStatus.Specific_Transfer_Org:
				case UpdateStatus.Specific_Transfer_Login:
				case UpdateStatus.Specific_Transfer_Mapping:
				case UpdateStatus.Specific_Transfer_Printing:
				case UpdateStatus.Specific_Transfer_TripOptimize:
				case UpdateStatus.InitializeDataVersions_UpdateInitialized:
					return false;

				case UpdateStatus.AutoCheck_NoUpdate:
				case UpdateStatus.Finished:
				case UpdateStatus.InitializeDataVersions_RegistrationOutstanding:
				case UpdateStatus.Error_Blocked_CommissionerBlocked:
				case UpdateStatus.Error_Blocked_PpccBlocked:
				case UpdateStatus.Error_PpccSoftwareVersionOutdated:
				case UpdateStatus.Error_ManualIdRequired:
				case UpdateStatus.Error_ServerUnavailable:
					return true;

				default:
					return true;
			}
		}

		/// <summary>
		/// Only InitializeDataVersions_RegistrationOutstanding, the blocked, outdated, manual-ID
		/// and server-unavailable errors and unlisted values return true; AutoCheck_NoUpdate and
		/// Finished end the task without an error.
		/// </summary>
		public static bool TaskError(UpdateStatus status)
		{
			switch (status) {
				case UpdateStatus.NotQueued:
				case UpdateStatus.Queue:
				case UpdateStatus.DeviceFound_Transfer_RegCSV:
				case UpdateStatus.DeviceFound_Transfer_ActHos_Total:
				case UpdateStatus.DeviceFound_Transfer_ActHos_Trailer:
				case UpdateStatus.DeviceFound_Transfer_ActHos_Driver:
				case UpdateStatus.DeviceFound_Transfer_EvtGpsFleet:
				case UpdateStatus.DeviceFound_Transfer_AutoIDCards:
				// The Error_Queue_LastError states count as neither ended nor errors, which
				// matches their not-ended entries in TaskEnded.
				case UpdateStatus.Error_Queue_LastError_Transfer:
				case UpdateStatus.Error_Queue_LastError_TimeoutNoWorkingConnection:
				case UpdateStatus.Error_Queue_LastError_StreamRead:
				case UpdateStatus.Error_Queue_LastError_StreamWrite:
				case UpdateStatus.Error_Queue_LastError_Canceled:
				case UpdateStatus.Error_Queue_LastError_Unknown:
				case UpdateStatus.AutoCheck_NoUpdate:
				case UpdateStatus.AutoCheck_DifferentVersionsFound:
				case UpdateStatus.Finished:
				case UpdateStatus.Specific_NoUpdate:
				case UpdateStatus.Specific_SoftwareFound:
				case UpdateStatus.Specific_Transfer_RegCSV:
				case UpdateStatus.Specific_Transfer_Rep:
				case UpdateStatus.Specific_Transfer_Org:
				case UpdateStatus.Specific_Transfer_Login:
				case UpdateStatus.Specific_Transfer_Mapping:
				case UpdateStatus.Specific_Transfer_Printing:
				case UpdateStatus.Specific_Transfer_TripOptimize:
				case UpdateStatus.InitializeDataVersions_UpdateInitialized:
					return false;

				case UpdateStatus.InitializeDataVersions_RegistrationOutstanding:
				case UpdateStatus.Error_Blocked_CommissionerBlocked:
				case UpdateStatus.Error_Blocked_PpccBlocked:
				case UpdateStatus.Error_PpccSoftwareVersionOutdated:
				case UpdateStatus.Error_ManualIdRequired:
				case UpdateStatus.Error_ServerUnavailable:
					return true;

				default:
					return true;
			}
		}

		/// <summary>
		/// Example: Error_Queue_LastError_Transfer gives Ended false and Error false;
		/// AutoCheck_NoUpdate gives true and false; Error_ServerUnavailable gives true and true.
		/// </summary>
		public override bool Ended { get { return TaskEnded(this.Status); } }
		public override bool Error { get { return TaskError(this.Status); } }
	}
}
