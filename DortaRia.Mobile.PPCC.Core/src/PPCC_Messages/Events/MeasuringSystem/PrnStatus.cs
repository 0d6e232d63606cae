
namespace DortaRia.Mobile.Ppcc.Core.PPCC_Messages.Events.MeasuringSystem
{
    /// <summary>
    /// Generalized printer status events based on what can be queried from printer port.
    /// <para>
    /// Only for printers with two wire interface (<see cref="MsPrinterIdAffiliation"/>).
    /// </para>
    /// </summary>
    public enum PrnStatus
    {
        /// <summary>
        /// Unknown is 0 and the default before any status has been read.
        /// </summary>
        Unknown = 0,

        Ok = 1,

        PaperOut = 2,

        /// <summary>
        /// Discribes that a string reply cannot be determined.
        /// Signal is disconnected or device is simply turned off.
        /// </summary>
        Offline = 3,

        /// <summary>
        /// Error in printer system, lid open.
        /// </summary>
        PrinterError = 4,

        Paperout = PaperOut
    }
}
