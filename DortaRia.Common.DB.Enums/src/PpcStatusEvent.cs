/*
 * Status event codes numbered 1 to 90 with no gaps, so the next new event would take 91. No member
 * has value zero, so default(PpcStatusEvent) matches no event.
 */
namespace DortaRia.Common.DB.Enums
{
    public enum PpcStatusEvent
    {
        GpsSentence = 1,
        PowerOn = 2,
        PowerOff = 3,
        BatteryCharging = 4,
        BatteryNotCharging = 5,
        Cradled = 6,
        UnCradled = 7,
        /// <summary>
        /// Paired on and off states take adjacent values: power 2 and 3, battery charging 4 and 5,
        /// cradle 6 and 7, ignition 8 and 9.
        /// </summary>
        IgnitionOn = 8,
        IgnitionOff = 9,
        /// <summary>
        /// Update results are 10 to 13 and 18. File transfer results 14 to 17 run upload success,
        /// download success, upload failure, then download failure.
        /// </summary>
        CheckForUpdateNewDataFound = 10,
        UpdateTimeoutFileNotFound = 11,
        UpdateReady = 12,
        UpdateNothingNew = 13,
        FileTransferUploadSuccessful = 14,
        FileTransferDownloadSuccessful = 15,
        FileTransferUploadFailed = 16,
        FileTransferDownloadFailed = 17,
        UpdateInstalled = 18,
        VirtualGpsDeviceCreationFailed = 19,
        /// <summary>
        /// Values 20 to 26 split errors into order sending and reading, each with a NAK, a timeout
        /// and a general error; 20 is a reading error with an order count of zero.
        /// </summary>
        SeningErrorReadingOrderCount0PossibleSeningReset = 20,
        SeningErrorSendingOrderNakReturned = 21,
        SeningErrorSendingOrderTimeout = 22,
        SeningErrorSendingOrderError = 23,
        SeningErrorReadingNakReturned = 24,
        SeningErrorReadingTimeout = 25,
        SeningErrorReadingError = 26,
        /// <summary>
        /// The Fv prefix covers 27 to 43 and also 45, 46, 62 and 69, so it does not mark one
        /// contiguous range.
        /// </summary>
        FvDriverLogin = 27,
        FvBreak = 28,
        FvCustomer = 29,
        FvLoadLoc = 30,
        FvSale = 31,
        FvTour = 32,
        FvOrder = 33,
        FvSession = 34,
        FvTourLoad = 35,
        FvSalePrint = 36,
        FvInventoryKfz = 37,
        FvInventoryLoadloc = 38,
        FvInventoryCustomer = 39,
        FvSafetyLogin = 40,
        FvSafetyCustomer = 41,
        FvSafetyOrder = 42,
        FvException = 43,
        SimIdentificationNumbers = 44,
        FvNavigateCustomer = 45,
        FvNavigateLoadloc = 46,
        /// <summary>
        /// Line send and received pairs sit at 47 and 48, 49 and 50, and 89 and 90.
        /// </summary>
        SeningLineSend = 47,
        SeningLineReceived = 48,
        BartecLineSend = 49,
        BartecLineReceived = 50,
        /// <summary>
        /// Values 51 to 55 each name one kind of device information.
        /// </summary>
        DeviceInformation = 51,
        MemoryInformation = 52,
        StorageCardInformation = 53,
        DbSizeInformation = 54,
        FileVersionInformation = 55,
        TurningPhoneOn = 56,
        TurningPhoneOff = 57,
        FtpTransferErrorTryTurningPhoneOffOn = 58,
        LiveViewClientDenied = 59,
        LiveViewClientAllowed = 60,
        LiveViewClientDisconnected = 61,
        FvShortMessageResult = 62,
        UploadRequestFromFv = 63,
        DeviceRestartRequestet = 64,
        ProgramStopRequested = 65,
        ProgramRestartRequested = 66,
        /// <summary>
        /// Connect and disconnect pairs sit at 67 and 68, 79 and 80, and 87 and 88.
        /// </summary>
        BartecConnected = 67,
        BartecDisconnected = 68,
        FvLog = 69,
        BatteryLifePercent = 70,
        /// <summary>
        /// Five numbered hardware info values run 71 to 75, one per suffix.
        /// </summary>
        DeviceInformationHardwareInfo1 = 71,
        DeviceInformationHardwareInfo2 = 72,
        DeviceInformationHardwareInfo3 = 73,
        DeviceInformationHardwareInfo4 = 74,
        DeviceInformationHardwareInfo5 = 75,
        NaviAlkPilotLicense = 76,
        DeviceApn = 77,
        DevicePrepareSoftReset = 78,
        ExternalBoxConnected = 79,
        ExternalBoxDisonnected = 80,

        // Squarell
        SquarellRead = 81,
        SquarellWrite = 82,

        // Flowcom / Isotec
        FlowcomSendCommand = 83,
        FlowcomLineReceived = 84,

        // Liquip
        LiquipSendCommand = 85,
        LiquipLineReceived = 86,

        // Tecalemit
        TecalemitConnected = 87,
        TecalemitDisconnected = 88,
        TecalemitLineSend = 89,
        TecalemitLineReceived = 90
    };
}
