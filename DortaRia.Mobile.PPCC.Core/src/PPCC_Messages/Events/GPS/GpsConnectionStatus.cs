/*
 * GPS link states with explicit values; NoConnection is 0 and is the default.
 */
namespace DortaRia.Mobile.Ppcc.Core.PPCC_Messages.Events.GPS
{
    public enum GpsConnectionStatus
    {
        NoConnection = 0,
        PortConnectedButNoData = 1,
        Connected = 2,

        AdjustingGpsModule = 3,
        ConnectedNoSignal = 4

    }
}
