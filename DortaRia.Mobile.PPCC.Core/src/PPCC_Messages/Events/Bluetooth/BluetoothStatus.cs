using DortaRia.Mobile.Ppcc.Core.Bluetooth;

namespace DortaRia.Mobile.Ppcc.Core.PPCC_Messages.Events.Bluetooth
{
    /// <summary>
    /// Describes the status of <see cref="IBluetooth"/>.
    /// </summary>
    public enum BluetoothStatus
    {
        /// <summary>
        /// Default state before anything else happened.
        /// </summary>
        Unknown = 0,

        /// <summary>
        /// Default state after bluetooth module has been initialized.
        /// </summary>
        TestingForBluetoothRadio = 1,


        /// <summary>
        /// The bluetooth radio is working.
        /// </summary>
        On = 2,

        /// <summary>
        /// The bluetooth radio is working.
        /// Searching for bluetooth devices.
        /// </summary>
        On_SearchingForDevices = 3,

        /// <summary>
        /// The bluetooth radio is working.
        /// No bluetooth devices could be found.
        /// </summary>
        On_NoDeviceFound = 4,

        /// <summary>
        /// The bluetooth radio is working.
        /// Trying to pair to a specific device but no response sent yet.
        /// </summary>
        On_TryingToPair = 5,

        /// <summary>
        /// The bluetooth radio is working.
        /// Another bluetooth device sent a request for pairing.
        /// </summary>
        On_PairingRequestReceived = 6,

        /// <summary>
        /// The bluetooth radio is working.
        /// Successfully paired with a specific bluetooth device.
        /// </summary>
        On_PairedWithDevice = 7,

        /// <summary>
        /// The bluetooth radio is working.
        /// Couldn't pair with a specific bluetooth device.
        /// </summary>
        On_PairingFailed = 8,

        /// <summary>
        /// The bluetooth radio is working.
        /// Already paired with a device, now trying to connect.
        /// </summary>
        On_TryingToConnect = 9,

        /// <summary>
        /// The bluetooth radio is working.
        /// Connecting with a specific device failed.
        /// </summary>
        On_ConnectionFailed = 10,

        /// <summary>
        /// The bluetooth radio is working.
        /// Connected to specific device.
        /// </summary>
        On_Connected = 11,

        /// <summary>
        /// The bluetooth radio is working.
        /// The specific device is disconnected.
        /// </summary>
        On_Disconnected = 12,

        /// <summary>
        /// When the radio status is working, <see cref="IBluetooth"/> can be 'Off'.
        /// But takes priority on On_ statuses. 
        /// </summary>
        Off = 13,

        /// <summary>
        /// The bluetooth radio is not working.
        /// </summary>
        HardwareOff = 14,

        /// <summary>
        /// An universal error status.
        /// <see cref="IBluetooth.BluetoothTasks"/>.CurrentTaskError
        /// should be set to display more details.
        /// </summary>
        Error_Unknown = 15,

        /// <summary>
        /// An universal error status.
        /// <see cref="IBluetooth.BluetoothTasks"/>.CurrentTaskError
        /// should be set to display more details.
        /// </summary>
        Error_Timeout = 16,

        /// <summary>
        /// An universal error status.
        /// <see cref="IBluetooth.BluetoothTasks"/>.CurrentTaskError
        /// should be set to display more details.
        /// </summary>
        Error_Canceled = 17,


        /// <summary>
        /// Invalid device configuration.
        /// </summary>
        NoBluetooth_MissingMethod = 18,

        /// <summary>
        /// Invalid device configuration.
        /// </summary>
        NoBluetooth_NoRadioFound = 19,

        /// <summary>
        /// Invalid device configuration.
        /// </summary>
        NoBluetooth_UnknownError = 20,

        /// <summary>
        /// Invalid device configuration.
        /// </summary>
        NoBluetooth_Unsupported = 21,

    }
}
