/*
 * Kinds of settings, numbered 0 to 11 explicitly; an unset value reads as RegisterSettings at 0.
 */
namespace DortaRia.Mobile.Ppcc.Core.PPCC_Messages
{
    public enum SettingsType
    {
        RegisterSettings = 0,
        PrinterSettings = 1,
        ExternalBoxSettings = 2,
        SwitchBoxSettings = 3,
        GpsDevice = 4,
        GpsFrequency = 5,
        DocumentPath = 6,
        DocumentSendType = 7,
        IntellinkSshPassword = 8,
        SwitchBox2Settings = 9,
        AllowDeviceChangeAtLogin = 10,
        PrinterType = 11
    }
}
