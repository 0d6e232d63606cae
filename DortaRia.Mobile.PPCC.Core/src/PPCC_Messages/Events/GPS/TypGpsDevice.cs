/*
 * Names the GPS device kinds, with None as the zero default.
 */
namespace DortaRia.Mobile.Ppcc.Core.PPCC_Messages.Events.GPS
{
    public enum TypGpsDevice {
        None = 0,
        Munex = 1,
        GpsReceiver = 2
    };
}
