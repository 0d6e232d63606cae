using Dortaria.TextMessage;
using DortaRia.Common.MobileLogging;
using DortaRia.Core.Forms;
using DortaRia.Core.ViewContracts.Data;
using DortaRia.Core.ViewContracts.Dialogs;
using DortaRia.Mobile.Ppcc.Core.Configuration;
using DortaRia.Mobile.Ppcc.Core.PPCC_Manage;
using DortaRia.Mobile.Ppcc.Core.PPCC_Messages.Events;
using DortaRia.Mobile.Ppcc.Core.PPCC_Messages.Events.MeasuringSystem;
using DortaRia.Mobile.Ppcc.Core.PPCC_Messages.MeasuringSystem;

namespace DortaRia.Core.Messsystem
{
    /// <summary>Registers that can be started and stopped from the device.</summary>
    public static class RegisterRemoteControl
    {
        internal static IEnumerable<int> UsedRegisters =>
            Config.Settings.MeasurementSystemList.List.Where(m => m.Device != MeasurementSystemDevice.None).Select(m => m.Id);

        internal static bool SupportsRemoteEnd(IWorkContext workContext, int registerId)
            => workContext.DB.PPCCManage.HasRegisterFeature(registerId, RegisterFeature.SupportsRemoteEndDelivery);

        /// <summary>The emergency stop is offered when a register in use can be stopped remotely.</summary>
        public static bool IsRegisterEmergencyStopButtonNeeded(IWorkContext workContext)
            => UsedRegisters.Any(r => SupportsRemoteEnd(workContext, r));

        /// <summary>
        /// After the driver confirmed the emergency stop, ends the delivery of each given register
        /// that can be stopped remotely and cancels the running tasks; false when not confirmed.
        /// </summary>
        internal static bool StopIfConfirmed(IWorkContext workContext, IEnumerable<int> registers, Action cancelTasks)
        {
            if (FVMsgBox.ShowMsg(TextMsgNg.RegisterEmergencyStop_Confirmation, TextMsgNg.RegisterEmergencyStop_Confirmation_Title,
                    MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button2) != DialogResult.Yes)
                return false;

            var timeout = TimeSpan.FromSeconds(workContext.DB.svz.RemoteRegisterSystemTimeoutInSec);
            foreach (var register in registers.Where(r => SupportsRemoteEnd(workContext, r)))
            {
                Log.Event("RegisterEmergencyStop", "register", register.ToString());
                workContext.DB.PPCCManage.EndDelivery(register, timeout);
            }
            cancelTasks?.Invoke();
            return true;
        }
    }

    public static class RegisterConfigRemoteControl
    {
        public static bool StopRegistersIfRequested(IWorkContext workContext, List<RegisterConfig> registerConfigs, Action cancelTasks)
            => RegisterRemoteControl.StopIfConfirmed(workContext, registerConfigs.Select(r => r.RegisterId), cancelTasks);
    }

    /// <summary>The registers of an OSR order (the enabled register configurations) and how the device drives them.</summary>
    public static class OsrRegisterRemoteControl
    {
        private static List<int> EnabledRegisters(IWorkContext workContext)
            => workContext.Osr?.EnabledRegisterInventoryConfigs.Select(r => r.RegisterConfig.RegisterId).ToList() ?? new List<int>();

        private static TimeSpan Timeout(IWorkContext workContext) => TimeSpan.FromSeconds(workContext.DB.svz.RemoteRegisterSystemTimeoutInSec);

        public static bool StopRegistersIfRequested(IWorkContext workContext, Action cancelTasks)
            => RegisterRemoteControl.StopIfConfirmed(workContext, EnabledRegisters(workContext), cancelTasks);

        /// <summary>Ends the delivery on every enabled register that can be stopped remotely; false when one refuses.</summary>
        public static bool ResetRegister(IWorkContext workContext)
            => RunShowingRegisters(workContext, EnabledRegisters(workContext).Where(r => RegisterRemoteControl.SupportsRemoteEnd(workContext, r)),
                RegisterWorkflowState.EndDelivery, RegisterWorkflowState.DeliveryEnded,
                (r, stop) => Ended<EventMeasuringSystemEndDelivery>(workContext, () => workContext.DB.PPCCManage.EndDelivery(r, Timeout(workContext)), stop));

        /// <summary>Arms the no-flow timer of every enabled register; false when one refuses.</summary>
        public static bool ActivateNoFlowTimer(IWorkContext workContext)
            => RunShowingRegisters(workContext, EnabledRegisters(workContext), RegisterWorkflowState.ActivateNoFlowTimer, RegisterWorkflowState.NoFlowTimerActivated,
                (r, stop) => Ended<EventMeasuringSystemSetNoFlowTimer>(workContext,
                    () => workContext.DB.PPCCManage.SetNoFlowTimer(r, Timeout(workContext), workContext.DB.svz.RemoteRegisterSystemTimeoutInSec), stop));

        /// <summary>
        /// Prepares every enabled register that can be started remotely for the OSR deliveries:
        /// failed when one refuses or the driver cancels the progress dialog, registersChanged when all are ready,
        /// finished in each case.
        /// </summary>
        public static void InitRemote(IWorkContext workContext, Action failed, Action registersChanged, Action finished)
        {
            try
            {
                var remote = EnabledRegisters(workContext)
                    .Where(r => workContext.DB.PPCCManage.HasRegisterFeature(r, RegisterFeature.SupportsRemoteStartDelivery));
                var cancelled = false;
                if (RunShowingRegisters(workContext, remote, RegisterWorkflowState.CheckRunPosition, RegisterWorkflowState.IsInRunPosition,
                        (r, stop) => Ended<EventMeasuringSystemPrepareRemoteStartDelivery>(workContext, () => workContext.DB.PPCCManage.PrepareRemoteStartDelivery(r), stop),
                        () => { cancelled = true; failed?.Invoke(); }))
                {
                    workContext.Osr.RemoteInitializationNeeded = false;
                    registersChanged?.Invoke();
                }
                else if (!cancelled)
                {
                    failed?.Invoke();
                }
            }
            finally
            {
                finished?.Invoke();
            }
        }

        /// <summary>
        /// Runs the step on each of the registers while the register progress dialog lists their configurations with
        /// the state of the step and whether the register answered; the dialog can be cancelled when cancel is given,
        /// which stops the waiting. True when every register did the step.
        /// </summary>
        private static bool RunShowingRegisters(IWorkContext workContext, IEnumerable<int> registers, RegisterWorkflowState state,
            RegisterWorkflowState done, Func<int, Func<bool>, bool> step, Action cancel = null)
        {
            var ids = registers.ToList();
            var configs = workContext.Osr.EnabledRegisterInventoryConfigs.Select(r => r.RegisterConfig).Where(c => ids.Contains(c.RegisterId)).ToList();
            if (configs.Count == 0)
                return true;
            var cancelled = false;
            var ok = false;
            var dialog = UI.Resolve<IRegisterTransferConfigDialog>();
            dialog.SetRegisterConfigs(configs);
            if (cancel != null)
                dialog.SetCancelAction(() => { cancelled = true; cancel(); });
            dialog.RunWhileShowingDialog(() => ok = configs.All(c =>
            {
                c.WorkflowState = state;
                c.IsConnected = false;
                c.IsConnected = step(c.RegisterId, () => cancelled);
                if (c.IsConnected)
                    c.WorkflowState = done;
                return c.IsConnected && !cancelled;
            }));
            return ok && !cancelled;
        }

        /// <summary>Requests a register task and waits, up to the timeout or until stopped, for its end; true when it finished.</summary>
        private static bool Ended<TEvent>(IWorkContext workContext, Func<int> request, Func<bool> stop) where TEvent : PpccEventAboutMSysTaskWithStatus
        {
            var taskId = request();
            bool? finished = null;
            EventHandler<PpccEventArgs<TEvent>> onEvent = (sender, e) =>
            {
                if (e.PpccEvent.TaskId == taskId && e.PpccEvent.Ended)
                    finished = !e.PpccEvent.Error;
            };
            var handle = workContext.DB.PPCCManage.GetEventHandle<TEvent>();
            handle.Received += onEvent;
            SpinWait.SpinUntil(() => finished != null || stop(), taskId > 0 ? Timeout(workContext) : TimeSpan.Zero);
            handle.Received -= onEvent;
            return finished == true;
        }
    }

    /// <summary>Switches the registers an OSR order does not use off, and all back on afterwards.</summary>
    public static class RegisterManager
    {
        public static void SwitchInactiveRegistersOnOrOff(bool switchOn)
        {
            if (!UI.IsWorkContextInitialized(out var workContext))
                return;
            var ppcc = workContext.DB.PPCCManage;
            if (switchOn)
            {
                foreach (var register in RegisterRemoteControl.UsedRegisters)
                    ppcc.SwitchRegisterOnOrOff(register, true);
                return;
            }
            var inactive = workContext.Osr?.RegisterInventoryConfigManager?.AllRegisterInventoryConfigs.Where(r => !r.Active) ?? Enumerable.Empty<RegisterInventoryConfig>();
            foreach (var config in inactive)
                ppcc.SwitchRegisterOnOrOff(config.RegisterConfig.RegisterId, false);
        }
    }
}
