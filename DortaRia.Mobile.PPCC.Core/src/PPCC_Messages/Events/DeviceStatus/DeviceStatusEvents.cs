/*
 * Holds the enums for phone radio and SIM state: an internal radio status, SIM availability, SIM
 * lock state and a uint result code. PhoneRadioStatus uses -1 for Exception and starts its named
 * states at 1, so 0 has no member. SimResult sets a hex base at the start of each block and lets
 * the members that follow count up by one.
 */
namespace DortaRia.Mobile.Ppcc.Core.PPCC_Messages.Events.DeviceStatus
{
    internal enum PhoneRadioStatus
    {
        Exception = -1,
        Unknown = 1,
        Denied = 2,
        Unregistered = 3,
        Attempting = 4,
        Home = 5,
        Roam = 6,
        Digital = 7,
        Analog = 8
    }

    public enum SimCardStatus
    {
        Unknown,
        Unknown_DontUsePhoneRadio,
        Unknown_PhoneRadioOff,
        Available,
        Unavailable
    }

    public enum SimLockedState
    {
        Unknown = 0,
        Ready = 1,
        SimPIN = 2,
        SimPUK = 3,
        PhoneSimPIN = 4,
        PhoneFirstSimPIN = 5,
        PhoneFirstSimPUK = 6,
        SimPIN2 = 7,
        SimPUK2 = 8,
        NetworkPIN = 9,
        NetworkPUK = 10,
        NetworkSubsetPIN = 11,
        NetworkSubsetPUK = 12,
        ServiceProviderPIN = 13,
        ServiceProviderPUK = 14,
        CorporatePIN = 15,
        CorporatePUK = 16
    }

    public enum SimResult : uint
    {
        Ok = 0x00000000,
        ErrorSimFailure = 0x88000201,
        /// <summary>
        /// Counts up from ErrorSimFailure: ErrorSimBusy is 0x88000202, and the block ends with
        /// ErrorSimNotInserted at 0x88000207.
        /// </summary>
        ErrorSimBusy,
        ErrorSimWrong,
        ErrorNoSimMsgStorage,
        ErrorSimToolkitBusy,
        ErrorSimDownloadError,
        ErrorSimNotInserted,
        ErrorPhSimPinRequired = 0x88000120,
        /// <summary>
        /// Counts on from 0x88000120, so ErrorSimPinRequired is 0x88000123 and ErrorCorpPukRequired
        /// is 0x8800012F.
        /// </summary>
        ErrorPhfSimPinRequired,
        ErrorPhfSimPukRequired,
        ErrorSimPinRequired,
        ErrorSimPukRequired,
        ErrorIncorrectPassword,
        ErrorSimPin2Required,
        ErrorSimPuk2Required,
        ErrorNetwkPinRequired,
        ErrorNetwkPukRequired,
        ErrorSubsetPinRequired,
        ErrorSubsetPukRequired,
        ErrorSvcPinRequired,
        ErrorSvcPukRequired,
        ErrorCorpPinRequired,
        ErrorCorpPukRequired,
        ErrorMemoryFull = 0x88000340,
        /// <summary>
        /// Counts on from 0x88000340, so ErrorEmptyIndex ends this block at 0x88000345.
        /// </summary>
        ErrorInvalidIndex,
        ErrorNotFound,
        ErrorMemoryFailure,
        ErrorSimMsgStorageFull,
        ErrorEmptyIndex,
        ErrorNotReady = 0x88000060,
        /// <summary>
        /// Counts on from 0x88000060, so ErrorRadioOff ends the enum at 0x8800006B.
        /// </summary>
        ErrorSecurityFailure,
        ErrorBufferTooSmall,
        ErrorNotTextMessage,
        ErrorNoSim,
        ErrorNetworkError,
        ErrorMobileError,
        ErrorUnsupported,
        ErrorBadParam,
        ErrorUndetermined,
        ErrorRadioNotPresent,
        ErrorRadioOff
    }
}
