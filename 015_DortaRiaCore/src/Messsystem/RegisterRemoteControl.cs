using Dortaria.TextMessage;
using DortaRia.Common.MobileLogging;
using DortaRia.Core.Forms;
using DortaRia.Core.ViewContracts.Data;
using DortaRia.Core.ViewContracts.Dialogs;
using DortaRia.Mobile.Ppcc.Core.Configuration;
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
            => EnabledRegisters(workContext)
                .Where(r => RegisterRemoteControl.SupportsRemoteEnd(workContext, r))
                .All(r => workContext.DB.PPCCManage.EndDelivery(r, Timeout(workContext)) > 0);

        /// <summary>Arms the no-flow timer of every enabled register; false when one refuses.</summary>
        public static bool ActivateNoFlowTimer(IWorkContext workContext)
            => EnabledRegisters(workContext)
                .All(r => workContext.DB.PPCCManage.SetNoFlowTimer(r, Timeout(workContext), workContext.DB.svz.RemoteRegisterSystemTimeoutInSec) > 0);

        /// <summary>
        /// Prepares every enabled register that can be started remotely for the OSR deliveries:
        /// failed when one refuses, registersChanged when all are ready, finished in both cases.
        /// </summary>
        public static void InitRemote(IWorkContext workContext, Action failed, Action registersChanged, Action finished)
        {
            try
            {
                var remote = EnabledRegisters(workContext)
                    .Where(r => workContext.DB.PPCCManage.HasRegisterFeature(r, RegisterFeature.SupportsRemoteStartDelivery))
                    .ToList();
                if (remote.All(r => workContext.DB.PPCCManage.PrepareRemoteStartDelivery(r) > 0))
                {
                    workContext.Osr.RemoteInitializationNeeded = false;
                    registersChanged?.Invoke();
                }
                else
                {
                    failed?.Invoke();
                }
            }
            finally
            {
                finished?.Invoke();
            }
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
