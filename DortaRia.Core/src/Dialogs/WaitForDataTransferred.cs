/*
 * Shows a progress dialog while the device's upload queue drains after RequestPrepareSoftReset,
 * for at most 600 seconds. The first queue-count event fixes the total, and later events update
 * the done count. A one-second timer refreshes the countdown text and ends the wait at the
 * deadline. Either path runs updateRequestEnded, which closes the dialog and lets
 * WaitForUpdateWithDialog unsubscribe and return.
 */
using DortaRia.Common.DB.Enums;
using DortaRia.Core.FVDB.DBEnum;
using DortaRia.Core.Helper;
using DortaRia.Core.ViewContracts.Dialogs;
using DortaRia.Mobile.Ppcc.Core.PPCC_Manage;
using Xamarin.Essentials;
using DortaRia.Mobile.Ppcc.Core.PPCC_Messages.Events.FileTransfer;
using Dortaria.TextMessage;

namespace DortaRia.Core.Dialogs;

public class WaitForDataTransferred
{
    private int maxWaitInSec = 600;
    private DateTime dtMaxWaitForData;
    private readonly PPCCManager ppccManager;
    private Action? updateRequestEnded;
    private IDataTransferDialog? dialog;
    private volatile int currentItemCount;
    /// <summary>
    /// -1 means no count has arrived yet; the first event's open count becomes the total.
    /// </summary>
    private volatile int maxItemCount = -1;
    private Timer? timeOutTimer;
    /// <summary>
    /// Cleared when the wait ends, so a later tick only disposes the timer.
    /// </summary>
    private bool enabled = true;

    internal WaitForDataTransferred(PPCCManager ppccManager)
    {
        this.ppccManager = ppccManager;
    }

    public int WaitForUpdateWithDialog()
    {
        dtMaxWaitForData = DateTime.Now.AddSeconds(maxWaitInSec);
        // First tick after 1 s, then every second, on a timer thread separate from the dialog.
        timeOutTimer = new Timer(timer_Tick, null, 1000, 1000);
        dialog = UI.Resolve<IDataTransferDialog>();
        dialog.SetMessage(TextMsgNg.FSenden_DatenVerarbeiten);
        updateRequestEnded = () =>
        {
            dialog?.Close();
            dialog = null;
        };
        // Subscribed before the request is sent, so the first queue count is not missed.
        ppccManager.GetEventHandle<EventUploadsInQueue>().Received += WaitFor_UploadsInQueue_Received;
        ppccManager.RequestPrepareSoftReset();
        dialog?.ShowDialog();
        timeOutTimer.Dispose();
        //warten bis die Daten empfangen wurden.
        ppccManager.GetEventHandle<EventUploadsInQueue>().Received -= WaitFor_UploadsInQueue_Received;
        timeOutTimer.Dispose();
        // Number of uploads still open at the last report; if no event arrived, -1 minus 0 gives -1.
        return maxItemCount - currentItemCount;
    }

    private void timer_Tick(object? state)
    {
        if (!enabled)
        {
            timeOutTimer?.Dispose();
            return;
        }
        if (DateTime.Now > dtMaxWaitForData)
        {
            enabled = false;
            timeOutTimer!.Dispose();
            updateRequestEnded!();
            return;
        }
        RefreshStatus();
    }

    private void WaitFor_UploadsInQueue_Received(object? sender, PpccEventArgs<EventUploadsInQueue> e)
    {
        var countOpen = e.PpccEvent.UploadsInQueue;
        if (maxItemCount < 0)
        {
            maxItemCount = countOpen;
        }
        // E.g. a first event with 5 open gives total 5, done 0; a later event with 2 open gives
        // done 3, shown as 3 of 5.
        currentItemCount = maxItemCount - countOpen;
        WorkWithDeviceUploadTask(countOpen);
    }

    private void WorkWithDeviceUploadTask(int countOpen)
    {
        // A first event with 0 open sets the total to 0 and closes the dialog at once.
        if (countOpen <= 0)
        {
            enabled = false;
            updateRequestEnded!();
        }
        else
        {
            RefreshStatus();
        }
    }

    private void RefreshStatus()
    {
        var currentTimespan = dtMaxWaitForData.Subtract(DateTime.Now);
        // Uses the Minutes and Seconds components of the remaining time, e.g. 9 min 5 s gives "09"
        // and "05".
        var timeStr = string.Format(TextMsgNg.WaitForDataTransferred_RefreshStatus_TimeStr, currentTimespan.Minutes.ToString("00"), currentTimespan.Seconds.ToString("00"));
        dialog?.SetMessage(string.Format(TextMsgNg.FSenden_Packages, currentItemCount, maxItemCount, timeStr));
    }
}
