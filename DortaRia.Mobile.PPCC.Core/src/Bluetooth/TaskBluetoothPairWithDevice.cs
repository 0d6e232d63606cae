/*
 * Tracks one pairing request whose integer Status holds a BluetoothStatus value. Execute runs the
 * helper's FindDevice on a background task, then PairWithDevice only if the device was found. The
 * overall time limit is Timeout, counted from QueuedEnvironmentTick. IsCancelledOrTimeout and
 * WaitForCondition let that work stop on cancellation or when no time remains. Once a terminal
 * status is set, Ended and Error report the outcome.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using DortaRia.Common.MobileLogging;
using DortaRia.Mobile.Ppcc.Core.Helper;
using DortaRia.Mobile.Ppcc.Core.PPCC_Messages;
using DortaRia.Mobile.Ppcc.Core.PPCC_Messages.Events.Bluetooth;
using DortaRia.Mobile.Ppcc.Core.Tasks;

namespace DortaRia.Mobile.Ppcc.Core.Bluetooth
{
    public class TaskBluetoothPairWithDevice : TaskBaseWithStatus
    {
        public override bool Ended
        {
            get
            {
                // On_Connected is the one successful terminal status; every other listed status is
                // a failed end.
                var status = (BluetoothStatus)Status;
                return status == BluetoothStatus.Error_Unknown
                       || status == BluetoothStatus.Error_Timeout
                       || status == BluetoothStatus.Error_Canceled
                       || status == BluetoothStatus.On_NoDeviceFound
                       || status == BluetoothStatus.On_PairingFailed
                       || status == BluetoothStatus.On_ConnectionFailed
                       || (status == BluetoothStatus.On_Connected);
            }
        }
        public override bool Error
        {
            get
            {
                BluetoothStatus s = (BluetoothStatus)Status;
                // Any end other than On_Connected counts as an error, so a running task is never
                // an error.
                return Ended && (s != BluetoothStatus.On_Connected);
            }
        }

        public string Address { get; set; }
        public int Timeout { get; set; }
        public string Pin { get; set; }
        public SerialPortDevice DeviceType { get; set; }
        public object PairingInfos { get; set; }

        public int RemainingTime
        {
            get
            {
                // With Timeout 30000 and 12000 ticks elapsed since queuing, the result is 18000.
                // After 31000 ticks the difference is negative, and 0 is returned.
                long diff = PpccEnvironment.GetTickCount64() - QueuedEnvironmentTick;
                int remainingTime = (int)(Timeout - diff);
                if (remainingTime <= 0)
                {
                    return 0;
                }
                return remainingTime;
            }
        }

        public bool CanStartExecuting(IBluetooth bluetooth)
        {
            // A task starts only while the adapter is On and its own status is still the initial
            // Unknown, so it cannot be started twice.
            if (bluetooth.BluetoothStatus != BluetoothStatus.On
                || Status != (int)BluetoothStatus.Unknown)
            {
                return false;
            }
            return true;
        }

        public void Execute(ITaskBluetoothPairWithDeviceHelper helper)
        {
            // Fire-and-forget: the token only prevents the start if it is already cancelled before
            // the work begins.
            Task.Run(async () =>
            {
                if (await helper.FindDevice(this))
                {
                    await helper.PairWithDevice(this);
                }
            }, CancellationToken);
        }

        public bool IsCancelledOrTimeout(bool setStatus = true)
        {
            int remainingTime = RemainingTime;
            // Passing false lets WaitForCondition test the state without changing Status.
            if (remainingTime <= 0 || Cancel)
            {
                if (setStatus)
                {
                    Log.Trace($"{nameof(TaskBluetoothPairWithDevice)} Ended. Cancelled: {Cancel}, RemainingTime: {remainingTime}");
                    // When both apply, cancellation wins over timeout.
                    SetStatusEnded(Cancel ? (int)BluetoothStatus.Error_Canceled : (int)BluetoothStatus.Error_Timeout);
                }
                return true;
            }
            return false;
        }

        public async Task WaitForCondition(Func<bool> condition, int timeout)
        {
            // Stops spinning when the condition holds, the task ends or is cancelled, or the
            // timeout passes. A null condition counts as false.
            await Task.Run(() => SpinWait.SpinUntil(() => (condition?.Invoke() ?? false)
                                                                                                || Ended
                                                                                                || Error
                                                                                                || Cancel, timeout), CancellationToken);
            // This checks only the overall Timeout and Cancel. If the condition times out on its
            // own wait while time remains, the method returns normally without throwing.
            if (IsCancelledOrTimeout(false))
            {
                throw new TaskCanceledException($"{nameof(TaskBluetoothPairWithDevice)} cancelled or timed out while waiting for condition");
            }
        }
    }
}
