/*
 * Kinds of link a port can use: plain serial, Bluetooth, USB and network links, named devices, a
 * dummy and a debug file system.
 */
namespace DortaRia.Mobile.Ppcc.Core.PPCC_Messages.Events.SerialPort
{
    public enum TypSerialPort
    {
        /// <summary>
        /// None is 0 and so is the default value.
        /// </summary>
        None,
        SerialPort,
        Bluetooth,
        Munex,
        Connex,
        Sening,
        Dummy,
        WindowsGpsDriver,
        Usb,
        Bartec136,
        BartecTiger,
        AndroidGps,
        LiquipEmh600,
        DataTap,
        HaarXMaster,
        WiFi,
        GardnerDenverDataPlus2,
        LcrMultiplexer,
        YCableWithBroadcast,
        Tcs3000,
        YCable,
        DebugFileSystem,
        Internal,
        Measurepption,
        Modem,
        Tcp,
        Undefined,

        /// <summary>
        /// USB is an alias with the same value as Usb.
        /// </summary>
        USB = Usb
    }
}
