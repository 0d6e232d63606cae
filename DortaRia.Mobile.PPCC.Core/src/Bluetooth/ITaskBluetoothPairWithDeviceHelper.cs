/*
 * Declares the two asynchronous steps for one pairing task: finding the device, which yields a
 * bool, and pairing with it.
 */
using System.Threading.Tasks;

namespace DortaRia.Mobile.Ppcc.Core.Bluetooth
{
    public interface ITaskBluetoothPairWithDeviceHelper
    {
        Task<bool> FindDevice(TaskBluetoothPairWithDevice task);
        Task PairWithDevice(TaskBluetoothPairWithDevice task);
    }
}
