/*
 * Numbered implicitly from NotQueued 0: AdjustingGpsModule is 2, Finished 3, and the errors run
 * from 4 to 10.
 */
namespace DortaRia.Mobile.Ppcc.Core.PPCC_Messages.Events.GPS
{
    /// <summary>
    /// Values from Finished upward are final.
    /// </summary>
    public enum GpsDeviceCommandStatus
    {
        NotQueued = 0,
        Queue,

        AdjustingGpsModule,

        Finished,
        Error_Canceled,
        Error_Unknown,
        Error_GpsModuleNotFound,
        Error_NotSupported,
        Error_NoConnection,
        Error_ConnectionTimeout,
        Error_Transfer,

        /// <summary>
        /// The aliases add no values: Transfer equals 2 and Error_Timeout equals 9.
        /// </summary>
        Transfer = AdjustingGpsModule,
        Error_Timeout = Error_ConnectionTimeout
    }
}
