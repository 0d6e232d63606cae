/*
 * Defines the calls for working with an LCR device over a serial link, plus the enums and status
 * record those calls exchange. A caller passes an ISerialDevice and a node address to LCP02Open.
 * Most other calls take that node byte and return an LCRResult, and some also hand back a
 * device-status byte. DecimalPlace selects the divisor that LCRHelper.CalculateDecimalValue
 * applies to a raw integer.
 */
using System;
using DortaRia.Mobile.Registers.Shared.IO.Contracts;

namespace DortaRia.Mobile.Registers.Shared.IO.Registers.LCR
{
    public enum LCRCommand
    {
        /// <summary>
        /// Commands 0 to 6 have explicit values, so reordering the members keeps their numbers.
        /// </summary>
        LCRC_RUN = 0,
        LCRC_STOP = 1,
        LCRC_END_DELIVERY = 2,
        LCRC_AUX = 3,
        LCRC_SHIFT = 4,
        LCRC_CALIBRATE = 5,
        LCRC_PRINT = 6,
        /// <summary>
        /// Takes its value from LCRConstants.LCR_NUM_COMMANDS, so editing that constant moves this
        /// member too.
        /// </summary>
        LCR_MAXCOMMAND = LCRConstants.LCR_NUM_COMMANDS
    }

    /// <summary>
    /// Used when issueing commands to the LCR.
    /// </summary>
    public enum LCRMode
    {
        /// <summary>
        /// Only LCP02IssueCommand and LCP02ActivatePumpAndPrint take a mode.
        /// </summary>
        LCRM_NO_WAIT = 0,
        LCRM_WAIT = 1,
        LCRM_ABORT = 2
    }

    /// <summary>
    /// Decimal place - used when translating values from the LCRII library
    /// </summary>
    public enum DecimalPlace
    {
        /// <summary>
        /// CalculateDecimalValue divides by 100 here, by 10 for tenths and by 1 for whole, and
        /// falls back to 10 for any other value; 1234 gives 12.34 here and 123.4 in tenths.
        /// </summary>
        LCRL_HUNDREDTHS = 0,
        LCRL_TENTHS = 1,
        LCRL_WHOLE = 2,
    }

    /// <summary>
    /// Result codes from the LCRII Manager
    /// </summary>
    public enum LCRResult
    {
        /// <summary>
        /// Codes fall into bands: 32–44, 48–53, 64–69 (66 unused), 80–95, 96–98 and 112–124, each
        /// sharing the letter after LCP02R.
        /// </summary>
        LCP02Rd_PARAMID = 32,
        LCP02Rd_FIELDNUM = 33,
        LCP02Rd_FIELDDATA = 34,
        LCP02Rd_NOTSET = 35,
        LCP02Rd_COMMANDNUM = 36,
        LCP02Rd_DEVICEADDR = 37,
        LCP02Rd_REQUESTQUEUED = 38,
        LCP02Rd_NOREQUESTQUEUED = 39,
        LCP02Rd_REQUESTABORTED = 40,
        LCP02Rd_PREVIOUSREQUEST = 41,
        LCP02Rd_ABORTNOTALLOWED = 42,
        LCP02Rd_PARAMBLOCK = 43,
        LCP02Rd_BAUDRATE = 44,
        LCP02Rf_START = 48,
        LCP02Rf_NOACK = 49,
        LCP02Rf_CRC = 50,
        LCP02Rf_PARAMETERS = 51,
        LCP02Rf_PAGEBOUNDARY = 52,
        LCP02Rf_WRITEFAILED = 53,
        LCP02Rt_OVERRANGE = 64,
        LCP02Rt_UNDERRANGE = 65,
        LCP02Rt_VCFTYPE = 67,
        LCP02Rt_PARAMLIMIT = 68,
        LCP02Rt_DOMAIN = 69,
        LCP02Ra_OPEN = 80,
        LCP02Ra_CLOSE = 81,
        LCP02Ra_CONNECT = 82,
        LCP02Ra_MSGSIZE = 83,
        LCP02Ra_DEVICE = 84,
        LCP02Ra_FIELDNUM = 85,
        LCP02Ra_FIELDDATA = 86,
        LCP02Ra_COMMANDNUM = 87,
        LCP02Ra_NODEVICES = 88,
        LCP02Ra_VERSION = 89,
        LCP02Ra_PARAMSTRING = 90,
        LCP02Ra_NOREQUESTQUEUED = 91,
        LCP02Ra_QUEUEDREQUEST = 92,
        LCP02Ra_REQUESTCODE = 93,
        LCP02Ra_NOTOPENED = 94,
        LCP02Ra_ALREADYOPENED = 95,
        LCP02Rp_PRINTERBUSY = 96,
        LCP02Rp_OVERFLOW = 97,
        LCP02Rp_TIMEOUT = 98,
        LCP02Rg_FIELDINIT = 112,
        LCP02Rg_FIELDRANGE = 113,
        LCP02Rg_NOTREAD = 114,
        LCP02Rg_GROSSNOTACTIVE = 115,
        LCP02Rg_NETNOTACTIVE = 116,
        LCP02Rg_NEVERSETTABLE = 117,
        LCP02Rg_FIELDNOTUSED = 118,
        LCP02Rg_BADSWITCH = 119,
        LCP02Rg_BADSTATE = 120,
        LCP02Rg_PENDINGTICKET = 121,
        LCP02Rg_FLASHPROTECTED = 122,
        LCP02Rg_DUPLINEARPOINT = 123,
        LCP02Rg_LINEARRANGE = 124,
        /// <summary>
        /// LCPR_OK is the only zero member, so a default LCRResult reads as OK; the LCPR codes
        /// occupy 200–218.
        /// </summary>
        LCPR_OK = 0,
        LCPR_AlreadyInstalled = 200,
        LCPR_BadNameAndRevision = 201,
        LCPR_BadNodeAddress = 202,
        LCPR_BadBaseAddress = 203,
        LCPR_BadIRQ = 204,
        LCPR_BadBaudRate = 205,
        LCPR_BadTimeout = 206,
        LCPR_BadTXEnable = 207,
        LCPR_NULLPointer = 208,
        LCPR_NoRequestActive = 209,
        LCPR_NoResponse = 210,
        LCPR_RequestAborted = 211,
        LCPR_UnsupportedCommand = 212,
        LCPR_BufferOverflow = 213,
        LCPR_Busy = 214,
        LCPR_NotInstalled = 215,
        LCPR_MemoryAllocation = 216,
        LCPR_MissingMHz = 217,
        LCPR_GeneralError = 218
    }

    /// <summary>
    /// Status structure
    /// </summary>
    public struct LCRStatus
    {
        /// <summary>
        /// The delivery code
        /// </summary>
        public UInt16 DeliveryCode;

        /// <summary>
        /// The delivery status
        /// </summary>
        public UInt16 DeliveryStatus;

        /// <summary>
        /// The printer status
        /// </summary>
        public byte PrinterStatus;
    }

    /// <summary>
    /// Interface specification for the LCR protocol we can use
    /// </summary>
    public interface ILCRProtocol
    {
        int SendMessageWaitDelay { get; set; }

        /// <summary>
        /// Open and Close return void, so their failures cannot surface as an LCRResult.
        /// </summary>
        void LCP02Open(ISerialDevice iDevice, byte iNode);

        void LCP02Close();

        /// <summary>
        /// oFieldData is kept and filled in place with the returned field, never replaced, so it
        /// must be large enough for the whole field; otherwise the call returns LCP02Ra_MSGSIZE.
        /// </summary>
        LCRResult LCP02GetField(byte iNode, LCRField iFieldNumber, ref byte[] oFieldData, out byte oDeviceStatus);

        /// <summary>
        /// Unlike LCP02GetField, the data array is passed by value, and only the device-status byte
        /// comes back with the result.
        /// </summary>
        LCRResult LCP02SetField(byte iNode, LCRField iFieldNumber, byte[] iFieldData, out byte oDeviceStatus);

        LCRResult LCP02IssueCommand(Byte iNode, LCRCommand iCommand, LCRMode iMode);

        LCRResult LCP02GetDeliveryStatus(byte iNode, out LCRStatus oStatus, out byte oDeviceStatus);

        /// <summary>
        /// Takes its buffer by ref like LCP02GetField but returns no device-status byte.
        /// </summary>
        LCRResult LCP02GetSecurityLevel(byte iNode, ref byte[] oSecurityLevel);

        LCRResult LCP02GetStatus(byte iNode, out LCRStatus oStatus, out byte oDeviceStatus);

        LCRResult LCP02ActivatePumpAndPrint(byte iNode, LCRMode iMode);

        /// <summary>
        /// Returns void and takes the text length as its own argument, apart from the array.
        /// </summary>
        void LCP02Print(byte iNode, byte[] iText, int iTextLen);

        /// <summary>
        /// These three take only the node address and report everything through the returned
        /// LCRResult.
        /// </summary>
        LCRResult LCP02AbortRequest(byte iNode);

        LCRResult LCP02AreYouThere(byte iNode);

        LCRResult LCP02CheckRequest(byte iNode);
    }
}
