using System;
namespace DortaRia.Mobile.Ppcc.Core.PPCC_Messages
{
    /// <summary>
    /// Command codes exchanged with clients. The numbers must stay fixed, and obsolete codes keep
    /// their values so older clients still work.
    /// </summary>
    public enum SmallMsg
    {
        Printed = 0,
        ProgramStop = 1,
        ProgramRestart = 2,
        /// <summary>
        /// Each Request member asks for data or an action; the answer is sent as an event.
        /// </summary>
        RequestProgramVersion = 3,
        RequestLastGPS = 4,
        RequestDeviceSoftReset = 5,
        RequestDeviceHardReset = 6,
        GetPPCCSettings = 7,
        SyncTime = 8,
        /// <summary>
        /// Opens port, tests whether answer is sent.
        /// </summary>
        GetReadyPrinter = 9,
        /// <summary>
        /// Tests if LAN connection works. No additional effect or result.
        /// </summary>
        GetReadyLAN = 10,
        /// <summary>
        /// Tests if WLAN connection works. No additional effect or result.
        /// </summary>
        GetReadyWLAN = 11,
        /// <summary>
        /// Checks the modem connection. No additional effect or result.
        /// </summary>
        GetReadyModem = 12,
        /// <summary>
        /// Returns the startup status, as IPPCCManagerVersions.GetStartUpStatus does.
        /// </summary>
        GetPPCCStartUp = 13,
        /// <summary>
        /// Throws an event whether Connex, Munex or none is connected.
        /// </summary>
        GetSwitchReady = 14,
        /// <summary>
        /// Checks for the latest PPCC version and the time correctness.
        /// Throws an event.
        /// </summary>
        LookForUpdates = 15,

        [Obsolete("Use UpdateGet instead.")]
        GetDeviceUpdates = 16,
        /// <summary>
        /// Initializes all data versions. This must be called to actively install the first data.
        /// </summary>
        InitializeDataVersions = 17,

        /// <summary>
        /// Throws an event.
        /// IGPSCosmos overrides this command.
        /// </summary>
        GetKilometerMileage = 18,

        /// <summary>
        /// Screen capture commands; start and stop control a running capture.
        /// </summary>
        ScreenCaptureStart = 19,
        ScreenCaptureStop = 20,
        ScreenCaptureFullImage = 21,

        /// <summary>
        /// Throws an event.
        /// </summary>
        GetFtpInfo = 22,
        /// <summary>
        /// Throws an event.
        /// </summary>
        GetDeviceId = 23,
        /// <summary>
        /// Resets the settings config to factory settings.
        /// Reposnse is PPCCEvents.ConnectionManager_StatusEvent.
        /// </summary>
        ResetConfig = 24,
        /// <summary>
        /// Throws an event.
        /// Has no effect when screen capture is already running.
        /// </summary>
        ScreenCaptureGetBufferImage = 25,

        /// <summary>
        /// Throws PPCCEvents.UpdateStatus_Event events.
        /// hideInfo == true: Event is E_UpdateRawT3KData.
        /// hideInfo == false: Events are E_UpdateRawT3KData and E_UpdateLogFile.
        /// </summary>
        [Obsolete("Use UpdateGet instead.")]
        GetDeviceUpdateInfos = 26,

        /// <summary>
        /// If a sensible amount of events is stored its last state is sent otherwise the complete history of events.
        /// Each event is completely sent within a separate message.
        /// Message name is the same as originally sent from the peer,
        /// but parameters are the same as before. It can hence be the case that discrete messages may bear different timestamps.
        /// </summary>
        GetLastEventOfEveryType = 27,

        /// <summary>
        /// Throws an event.
        /// 
        /// <para>
        /// If gps module is not in the state to provide a value, the method throws no event at all
        /// so requestors should use an usefull timeouts.
        /// </para>
        /// </summary>
        GetGpsToKilometerMileageFactor = 28,

        /// <summary>
        /// Accepts requests for GPS module type adaption.
        /// Execution status can be retrieved with command 'PPCCCommand_ActiveTaskGet'.
        /// Cancellation status can be retrieved with command 'PPCCCommand_TaskCancellationStatusGet'.
        /// </summary>
        SetGpsModule = 29,

        /// <summary>
        /// Prepares the device before the soft reset requested with RequestDeviceSoftReset.
        /// </summary>
        RequestDevicePrepareSoftReset = 30,

        /// <summary>
        /// Asks whether the register supports totalizer requests.
        /// </summary>
        AreTotalizerRequestsSupported = 31,
        /// <summary>
        /// Asks whether any register needs order data before it can give the article id.
        /// </summary>
        AnyRegisterNeedsOrderDataForProvidingMSysArticleId = 32
    }
}
