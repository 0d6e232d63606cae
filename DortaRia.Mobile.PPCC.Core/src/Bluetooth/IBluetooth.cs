/*
 * Declares the Bluetooth service: its status, its task queue, device addresses read or set for
 * each SerialPortDevice kind, and the list of bonded devices. Addresses are nullable longs, so a
 * lookup can return null and a null can be passed when setting one.
 */
using System.Collections.Generic;
using DortaRia.Mobile.Ppcc.Core.Configuration;
using DortaRia.Mobile.Ppcc.Core.Interfaces;
using DortaRia.Mobile.Ppcc.Core.PPCC_Messages;
using DortaRia.Mobile.Ppcc.Core.PPCC_Messages.Events.Bluetooth;

namespace DortaRia.Mobile.Ppcc.Core.Bluetooth
{
    public interface IBluetooth
    {
        BluetoothStatus BluetoothStatus { get; }
        BluetoothTaskQueue BluetoothTasks { get; }
        long? GetDeviceAddress(SerialPortDevice deviceType);
        long? GetDeviceAddress(SerialPortDevice deviceType, int id);
        void SetWantedDeviceAddress(SerialPortDevice deviceType, long? address);
        void SetWantedDeviceAddress(SerialPortDevice deviceType, MSysDeviceBluetoothAddress deviceAddress);
        IEnumerable<BluetoothBondDevice> GetBluetoothDevicesList();
    }
}
