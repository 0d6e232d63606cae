namespace DortaRia.Mobile.Ppcc.Core.PPCC_Messages
{
    /// <summary>
    /// Define if setting was OK or not.
    /// </summary>
    public enum ExternalScannerResponseType
    {
        /// <summary>
        /// Success is 0; any other value means the scanner setting failed.
        /// </summary>
        Success,
        InvalidData,
        CommunicationError,

        OK = Success,
        BAD_DATA = InvalidData,
        ERROR = CommunicationError
    }
}
