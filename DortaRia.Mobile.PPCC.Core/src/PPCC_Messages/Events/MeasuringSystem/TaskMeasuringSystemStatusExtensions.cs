/*
 * Classifies a TaskMeasuringSystemStatus as ended or as an error through two extension methods
 * with matching switch statements. Both return false for every waiting, disconnected and transfer
 * state and true for every Error_ state; they differ only in Finished, which ends a task without
 * an error. Unlisted values fall to a default branch that logs an incomplete-switch error through
 * MobileLogging and then returns true. A member added to the enum but not to these lists is
 * therefore treated as ended and failed, and it leaves a log entry.
 */
using DortaRia.Common;

namespace DortaRia.Mobile.Ppcc.Core.PPCC_Messages.Events.MeasuringSystem
{
	public static class TaskMeasuringSystemStatusExtensions
	{
		/// <summary>
		/// Public extension that tells whether the task has reached a final state. All Waiting and
		/// Waiting_Disconnected states, the WaitingForMs and printer states, ArtikelCheck and
		/// DataAvailable keep it open.
		/// </summary>
		public static bool MeansEnded(this TaskMeasuringSystemStatus status)
		{
			switch (status)
			{
				case TaskMeasuringSystemStatus.NotQueued:
				case TaskMeasuringSystemStatus.Queue:
				case TaskMeasuringSystemStatus.WaitingForConnection:
				case TaskMeasuringSystemStatus.WaitingForWritePermission:
				case TaskMeasuringSystemStatus.Transfer:
				case TaskMeasuringSystemStatus.WaitingForUserAction:
				case TaskMeasuringSystemStatus.WaitingForMs_FalseStatus_WorkingOnAnotherOrder:
				case TaskMeasuringSystemStatus.WaitingForMs_FalseStatus_OutOfTour:
				case TaskMeasuringSystemStatus.WaitingForMs_FalseStatus_ShowingMessage:
				case TaskMeasuringSystemStatus.WaitingForMs_FalseStatus_UnknownStatus:
				case TaskMeasuringSystemStatus.WaitingForMsPrinter_FalseStatus_UnknownStatus:
				case TaskMeasuringSystemStatus.WaitingForMsPrinter_FalseStatus_PaperOut:
				case TaskMeasuringSystemStatus.WaitingForMs_ReturnedNakOnSendOrder:
				case TaskMeasuringSystemStatus.Waiting_Disconnected:
				case TaskMeasuringSystemStatus.Waiting_Disconnected_NoPower:
				case TaskMeasuringSystemStatus.Waiting_Disconnected_PowerSaving:
				case TaskMeasuringSystemStatus.Waiting_Disconnected_ExceptionThrown:
				case TaskMeasuringSystemStatus.Waiting_Disconnected_NoBluetoothConnection:
				case TaskMeasuringSystemStatus.Waiting_Disconnected_ConnexNotConnected:
				case TaskMeasuringSystemStatus.Waiting_Disconnected_MunexNotConnected:
				case TaskMeasuringSystemStatus.Waiting_Disconnected_NoUsbConnection:
				case TaskMeasuringSystemStatus.Waiting_TransferError:
				case TaskMeasuringSystemStatus.Waiting_Connection_Timeout:
				case TaskMeasuringSystemStatus.ArtikelCheck:
				case TaskMeasuringSystemStatus.DataAvailable:
				case TaskMeasuringSystemStatus.Waiting_Disconnected_LogonFailed:
				case TaskMeasuringSystemStatus.Waiting_Disconnected_LineClear:
				case TaskMeasuringSystemStatus.Waiting_Disconnected_Init:
				case TaskMeasuringSystemStatus.Waiting_Disconnected_GprsActivate:
				case TaskMeasuringSystemStatus.Waiting_Disconnected_TcpIpConnect:
				case TaskMeasuringSystemStatus.Waiting_Disconnected_PassthroughModeActivate:
					return false;

				// Finished and the eight Error_ states are the final states.
				case TaskMeasuringSystemStatus.Finished:
				case TaskMeasuringSystemStatus.Error_Transfer:
				case TaskMeasuringSystemStatus.Error_TimeoutNoConnection:
				case TaskMeasuringSystemStatus.Error_Canceled:
				case TaskMeasuringSystemStatus.Error_NotSupported:
				case TaskMeasuringSystemStatus.Error_ArticleDoesntExist:
				case TaskMeasuringSystemStatus.Error_Nak:
				case TaskMeasuringSystemStatus.Error_Timeout:
				case TaskMeasuringSystemStatus.Error_InvalidOperation:
					return true;

				default:
					// Logs the unhandled value with this type and method name before falling back
					// to ended, so an unknown status no longer counts as running.
					MobileLogging.Log.ErrorSwitchIncomplete(status, typeof(TaskMeasuringSystemStatusExtensions), nameof(MeansEnded));
					return true;
			}
		}

		/// <summary>
		/// Internal, so only code in this assembly can call it; its false list is the false list of
		/// MeansEnded plus Finished.
		/// </summary>
		internal static bool MeansError(this TaskMeasuringSystemStatus status)
		{
			switch (status)
			{
				case TaskMeasuringSystemStatus.NotQueued:
				case TaskMeasuringSystemStatus.Queue:
				case TaskMeasuringSystemStatus.WaitingForConnection:
				case TaskMeasuringSystemStatus.WaitingForWritePermission:
				case TaskMeasuringSystemStatus.Transfer:
				// Finished is in the false list here but in the true list of MeansEnded, which
				// makes it the only status that is ended without an error.
				case TaskMeasuringSystemStatus.Finished:
				case TaskMeasuringSystemStatus.WaitingForUserAction:
				case TaskMeasuringSystemStatus.WaitingForMs_FalseStatus_WorkingOnAnotherOrder:
				case TaskMeasuringSystemStatus.WaitingForMs_FalseStatus_OutOfTour:
				case TaskMeasuringSystemStatus.WaitingForMs_FalseStatus_ShowingMessage:
				case TaskMeasuringSystemStatus.WaitingForMs_FalseStatus_UnknownStatus:
				case TaskMeasuringSystemStatus.WaitingForMsPrinter_FalseStatus_UnknownStatus:
				case TaskMeasuringSystemStatus.WaitingForMsPrinter_FalseStatus_PaperOut:
				case TaskMeasuringSystemStatus.WaitingForMs_ReturnedNakOnSendOrder:
				case TaskMeasuringSystemStatus.Waiting_Disconnected:
				case TaskMeasuringSystemStatus.Waiting_Disconnected_NoPower:
				case TaskMeasuringSystemStatus.Waiting_Disconnected_PowerSaving:
				case TaskMeasuringSystemStatus.Waiting_Disconnected_ExceptionThrown:
				case TaskMeasuringSystemStatus.Waiting_Disconnected_NoBluetoothConnection:
				case TaskMeasuringSystemStatus.Waiting_Disconnected_ConnexNotConnected:
				case TaskMeasuringSystemStatus.Waiting_Disconnected_MunexNotConnected:
				case TaskMeasuringSystemStatus.Waiting_Disconnected_NoUsbConnection:
				case TaskMeasuringSystemStatus.Waiting_TransferError:
				case TaskMeasuringSystemStatus.Waiting_Connection_Timeout:
				case TaskMeasuringSystemStatus.ArtikelCheck:
				case TaskMeasuringSystemStatus.DataAvailable:
				case TaskMeasuringSystemStatus.Waiting_Disconnected_LogonFailed:
				case TaskMeasuringSystemStatus.Waiting_Disconnected_LineClear:
				case TaskMeasuringSystemStatus.Waiting_Disconnected_Init:
				case TaskMeasuringSystemStatus.Waiting_Disconnected_GprsActivate:
				case TaskMeasuringSystemStatus.Waiting_Disconnected_TcpIpConnect:
				case TaskMeasuringSystemStatus.Waiting_Disconnected_PassthroughModeActivate:
					return false;

				// Example: Waiting_Disconnected_NoPower gives ended false and error false;
				// Finished gives true and false; Error_Nak gives true and true.
				case TaskMeasuringSystemStatus.Error_Transfer:
				case TaskMeasuringSystemStatus.Error_TimeoutNoConnection:
				case TaskMeasuringSystemStatus.Error_Canceled:
				case TaskMeasuringSystemStatus.Error_NotSupported:
				case TaskMeasuringSystemStatus.Error_ArticleDoesntExist:
				case TaskMeasuringSystemStatus.Error_Nak:
				case TaskMeasuringSystemStatus.Error_Timeout:
				case TaskMeasuringSystemStatus.Error_InvalidOperation:
					return true;

				default:
					// Same logging fallback as MeansEnded, naming MeansError, so an unlisted value
					// is logged on each call to either method.
					MobileLogging.Log.ErrorSwitchIncomplete(status, typeof(TaskMeasuringSystemStatusExtensions), nameof(MeansError));
					return true;
			}
		}
	}
}
