namespace DortaRia.Mobile.Ppcc.Core.PPCC_Messages.Bluetooth
{
    /// <summary>
    /// The values start at 1, so 0 is not a valid origin.
    /// </summary>
    public enum BluetoothAddressOrigin
    {
        /// <summary>
        /// From current device settings.
        /// </summary>
        Settings = 1,
        /// <summary>
        /// From currently paired device.
        /// </summary>
        CurrentDevice = 2
    }
}
