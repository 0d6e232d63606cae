/*
 * Waits until update data of one searched type is on the device, asking the server for it through
 * a request action that the caller supplies. Both public waits return at once if CheckForUpdates
 * already finds the data. Otherwise they subscribe to EventDeviceUpdateTask, send the request and
 * block, either in a modal dialog or on a wait handle. The event handler turns each status into
 * dialog text and resends after failures up to MaxTries. On success or final failure it reports
 * the status to the caller's callback and runs updateRequestEnded, which ends the block.
 */
using DortaRia.Common.MobileLogging;
using DortaRia.Core.DB.Update;
using DortaRia.Core.ViewContracts.Dialogs;
using static DortaRia.Mobile.Ppcc.Core.PPCC_Messages.Events.FileTransfer.EventDeviceUpdateTask;
using DortaRia.Mobile.Ppcc.Core.PPCC_Messages;
using DortaRia.Mobile.Ppcc.Core.PPCC_Manage;
using Dortaria.TextMessage;
using DortaRia.Mobile.Ppcc.Core.PPCC_Messages.Events.FileTransfer;

namespace DortaRia.Core.Dialogs;

internal class WaitForDataHelper
{
    private readonly IPPCCManagerVersions _ppccManager;
    private readonly DataTyp _searchedTyp;
    private readonly UpdateChoice _updateChoice;
    private bool _foundData;
    private Action? sendUpdateRequest;
    private Action? updateRequestEnded;
    private Action<int>? updateResultStatus;
    private IDataTransferDialog? dialog;
    private int tries = 0;
    /// <summary>
    /// Total request count before giving up: the first send with tries = 1 plus six resends from
    /// HandleUpdateUnsuccessful.
    /// </summary>
    private const int MaxTries = 7;
    /// <summary>
    /// True only while the handler is being attached, so an event delivered during that += is
    /// skipped; volatile because the handler can run on another thread.
    /// </summary>
    private volatile bool firstCall = false;

    /// <param name="searchedTyp">
    /// Typ der gesuchten Daten (Bedienplan, Setup, ...)
    /// </param>
    internal WaitForDataHelper(IPPCCManagerVersions ppccManager, DataTyp searchedTyp, UpdateChoice updateChoice)
    {
        _ppccManager = ppccManager;
        _searchedTyp = searchedTyp;
        _updateChoice = updateChoice;
    }

    /// <summary>
    /// Data counts as present only when the manager returns at least one update and, for the two
    /// supported choices, VersionManager finds a setup of the searched type among them; any other
    /// choice is logged and yields false.
    /// </summary>
    private bool CheckForUpdates()
    {
        var updates = _ppccManager.GetUpdates(_updateChoice);
        if (updates.Length == 0)
        {
            return false;
        }
        switch (_updateChoice)
        {
            case UpdateChoice.FilesUseStatus:
            case UpdateChoice.ArticleDataUseStatusRequestSynid:
                return VersionManager.GetSetup(updates, _searchedTyp) != null;
            default:
                Log.ErrorSwitchIncomplete(_updateChoice, this);
                return false;
        }
    }

    /// <param name="doSendUpdateRequest">
    /// Funktion, die die Aufforderung an den Server sendet, die gesuchten Daten zu senden.
    /// </param>
    /// <param name="onStatusResult">
    /// Rückmeldung des abschließenden Status
    /// </param>
    /// <returns>
    /// true, falls die Daten erkannt wurden, sonst false.
    /// </returns>
    public bool WaitForUpdateWithDialog(Action doSendUpdateRequest, Action<int> onStatusResult)
    {
        if (CheckForUpdates())
        {
            return true;
        }
        dialog = UI.Resolve<IDataTransferDialog>();
        dialog.SetMessage(TextMsgNg.FSenden_TransferVorbreitung);
        // Closing the dialog ends the wait at ShowDialog below; nulling the field stops later
        // status events from writing to it.
        updateRequestEnded = () =>
        {
            dialog?.Close();
            dialog = null;
        };

        sendUpdateRequest = doSendUpdateRequest;
        tries = 1;
        // Set only around the subscription, so an event raised while attaching is ignored rather
        // than taken as a result of this request.
        firstCall = true;
        _ppccManager.GetEventHandle<EventDeviceUpdateTask>().Received += WaitForDataHelper_Received;
        firstCall = false;
        updateResultStatus = onStatusResult;
        sendUpdateRequest?.Invoke();
        dialog?.ShowDialog();
        //warten bis die Daten empfangen wurden.
        _ppccManager.GetEventHandle<EventDeviceUpdateTask>().Received -= WaitForDataHelper_Received;

        return _foundData;
    }

    /// <param name="doSendUpdateRequest">
    /// Funktion, die die Aufforderung an den Server sendet, die gesuchten Daten zu senden.
    /// </param>
    /// <param name="onStatusResult">
    /// Rückmeldung des abschließenden Status
    /// </param>
    /// <returns>
    /// true, falls die Daten erkannt wurden, sonst false.
    /// </returns>
    public bool WaitForUpdate(Action doSendUpdateRequest, Action<int> onStatusResult)
    {
        if (CheckForUpdates())
        {
            return true;
        }
        sendUpdateRequest = doSendUpdateRequest;
        tries = 1;
        // Manual-reset handle that starts unset; updateRequestEnded sets it on success or on final
        // failure, and only then does WaitOne return.
        var ewh = new EventWaitHandle(false, EventResetMode.ManualReset);
        updateResultStatus = onStatusResult;
        updateRequestEnded = () =>
        {
            ewh.Set();
        };
        firstCall = true;
        _ppccManager.GetEventHandle<EventDeviceUpdateTask>().Received += WaitForDataHelper_Received;
        firstCall = false;
        sendUpdateRequest?.Invoke();
        //warten bis die Daten empfangen wurden.
        ewh.WaitOne();
        _ppccManager.GetEventHandle<EventDeviceUpdateTask>().Received -= WaitForDataHelper_Received;

        return _foundData;

    }

    private void WaitForDataHelper_Received(object? sender, PpccEventArgs<EventDeviceUpdateTask> e)
    {
        var isFirstCall = firstCall;
        firstCall = false;
        if (isFirstCall)
        {
            return;
        }
        var status = e.PpccEvent.Status;

        WorkWithDeviceUpdateTask(status);
    }

    private void WorkWithDeviceUpdateTask(DeviceUpdateTask status)
    {
        // Several states do nothing and progress states only change the dialog text; just the
        // error branches and UpdateFilesFinished report a result or resend. WaitForUpdate creates
        // no dialog, so the SetMessage calls have no effect there.
        switch (status)
        {
            case DeviceUpdateTask.NotInit:
                break;
            case DeviceUpdateTask.RequestSend:
                break;
            case DeviceUpdateTask.RequestFinished:
                break;
            case DeviceUpdateTask.RequestResult:
                break;
            case DeviceUpdateTask.WaitForRequestInWorkingQueue:
            case DeviceUpdateTask.WaitForUpdates:
                dialog?.SetMessage(TextMsgNg.WaitForDataHelper_DeviceUpdateTask_WaitForUpdateRequestSend);
                break;
            case DeviceUpdateTask.DownloadUpdateFinished:
            case DeviceUpdateTask.DownloadUpdatePackageRequestForUpdateVersion:
            case DeviceUpdateTask.DownloadUpdateDataFileReceive:
            case DeviceUpdateTask.DownloadUpdateSetupFileReceive:
            case DeviceUpdateTask.DownloadUpdateFormularFileReceive:
            case DeviceUpdateTask.DownloadDoIUpdate:
                dialog?.SetMessage(TextMsgNg.FSenden_WaitForData);
                break;
            case DeviceUpdateTask.HandlingUpdateStarted:
            case DeviceUpdateTask.UnzipUpdateStarted:
            case DeviceUpdateTask.UnzipUpdateFinished:
            case DeviceUpdateTask.UpdateFilesStarted:
                dialog?.SetMessage(TextMsgNg.FSenden_TransferAktiv);
                break;
            case DeviceUpdateTask.HandlingUpdateFinished:
                break;
            case DeviceUpdateTask.DownloadUpdatePackageNoNewVersionFinished:
            case DeviceUpdateTask.DownloadUpdateDataNotImported:
                // Shows the error text and pauses the handler's thread for 2 s, but neither
                // reports a result nor resends.
                dialog?.SetMessage(TextMsgNg.WaitForDataHelper_DeviceUpdateTask_DownloadUpdateErrorTransfer);
                Thread.Sleep(2000);
                break;
            case DeviceUpdateTask.UnzipUpdateError:
            case DeviceUpdateTask.UpdateFilesFinishedWithError:
                HandleUpdateUnsuccessful(status);
                break;
            case DeviceUpdateTask.UpdateFilesFinished:
                // Re-checks locally instead of trusting the status: finished files without a setup
                // of the searched type count as a failure and take the retry path.
                if (CheckForUpdates())
                {
                    _foundData = true;
                    updateResultStatus!(((int)status));
                    updateRequestEnded!();
                }
                else
                {
                    HandleUpdateUnsuccessful(DeviceUpdateTask.UpdateFilesFinishedWithError);
                }

                break;
            default:
                Log.ErrorSwitchIncomplete(status, this);
                break;
        }
    }

    /// <summary>
    /// With tries at 1 after the first send, failures 1 to 6 each wait 2 s on the event thread,
    /// raise tries to 2..7 and resend. The seventh failure finds tries at 7, reports the given
    /// status and ends the wait. A null request action ends it on the first failure.
    /// </summary>
    private void HandleUpdateUnsuccessful(DeviceUpdateTask status)
    {
        dialog?.SetMessage(TextMsgNg.WaitForDataHelper_DeviceUpdateTask_UpdateUnsuccessful);
        if (sendUpdateRequest == null || tries >= MaxTries)
        {
            updateResultStatus!(((int)status));
            updateRequestEnded!();
            return;
        }
        Thread.Sleep(2000);
        tries++;
        sendUpdateRequest.Invoke();
    }

}
