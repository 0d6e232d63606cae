/*
 * Lists the connection types for file transfer, with explicit values 0 to 9. There is no None
 * member, so the zero default is Modem_IntermecPortA. ActiveSync, WLAN and LAN carry MyObsolete
 * markers that point to DirectConnectionFtp.
 */
namespace DortaRia.Mobile.Ppcc.Core.Configuration
{
    public enum FTPConnection
    {
        Modem_IntermecPortA = 0,
        Modem_IntermecPortB = 1,

        [MyObsolete("Use 'DirectConnectionFtp' instead.")]
        ActiveSync = 2,

        SwitchBox = 3,

        [MyObsolete("Use 'DirectConnectionFtp' instead.")]
        WLAN = 4,

        [MyObsolete("Use 'DirectConnectionFtp' instead.")]
        LAN = 5,

        DirectConnectionFtp = 6,

        Bluetooth = 7,
        USBActiveSync = 8,
        USBDirectConnectionFTP = 9
    };
}
