using DortaRia.Common.DB.Enums;
using DortaRia.Core.PPCC;
using DortaRia.Core.ViewContracts.Dialogs;
using DortaRia.Mobile.Ppcc.Core.Configuration;
using DortaRia.Mobile.Ppcc.Core.PPCC_Messages.MeasuringSystem;

namespace DortaRia.Core.Messsystem
{
    /// <summary>Asks every register in use for its totalizers and waits, showing the waiting dialog, for the answers.</summary>
    public static class WaitingForRegisterData
    {
        /// <summary>
        /// The request after it finished or the timeout ran out; its RequestedTotalizers stay
        /// null when no register answered. cancelAction is called when the request was cancelled
        /// elsewhere (GlobalTotalizerManager.Cancel) before the registers answered.
        /// </summary>
        public static TotalizerManager RequestTotalizersAndWaitUntilFinished(IWorkContext context, GetTotalizersType getTotalizersType,
            Action cancelAction, int timeoutMilliseconds)
        {
            var requests = Config.Settings.MeasurementSystemList.List
                .Where(m => m.Device != MeasurementSystemDevice.None)
                .Select(m => new Totalizer { MSysID = m.Id })
                .ToList();

            var manager = context.GlobalTotalizerManager.Create(getTotalizersType, TotalizerType.None, null, true);
            using (var finished = new ManualResetEventSlim(false))
            {
                manager.Finished += (_, __) => finished.Set();
                UI.TryResolve(out IWaitingViewDialog dialog);
                dialog?.ShowDialogNonBlocking();
                try
                {
                    manager.RequestTotalizersAndProcessResults(requests);
                    if (!finished.Wait(timeoutMilliseconds))
                        manager.Cancel();
                    else if (manager.IsCancelled)
                        cancelAction?.Invoke();
                }
                finally
                {
                    dialog?.Close();
                }
            }
            return manager;
        }
    }
}
