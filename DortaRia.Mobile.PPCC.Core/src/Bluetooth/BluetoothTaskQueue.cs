/*
 * Queue for Bluetooth tasks that gives its base Unknown as the queued status and Error_Canceled as
 * the canceled status, and never reports important pending tasks.
 */
using DortaRia.Mobile.Ppcc.Core.PPCC_Messages.Events.Bluetooth;
using DortaRia.Mobile.Ppcc.Core.Tasks;

namespace DortaRia.Mobile.Ppcc.Core.Bluetooth
{
    public class BluetoothTaskQueue : TaskWithStreamQueue
    {
        public BluetoothTaskQueue()
            : base((int)BluetoothTaskQueue.QueuedStatus, (int)BluetoothTaskQueue.CanceledStatus)
        {
        }

        /// <summary>
        /// Static initializers run before any constructor, so the base call already sees these
        /// values.
        /// </summary>
        public static BluetoothStatus QueuedStatus = BluetoothStatus.Unknown;
        public static BluetoothStatus CanceledStatus = BluetoothStatus.Error_Canceled;

        public override bool HasImportantTasksToProcess
        {
            get
            {
                return false;
            }
        }
    }

}
