using System;

namespace DortaRia.Mobile.Registers.Shared.IO.Registers.LCR
{
    public class LCRConstants
    {
        //USB device information
        public const byte MAX_NUM_TIMEOUTS = 2;

        //LCP Protocol Identifiers
        public const byte LCP02_PID_LCR = 2;

        //LCR: minimum and maximum slaveAddress
        public const byte LCR_MIN_SLAVE_ADDR = 1;
        /// <summary>
        /// Slave addresses run from 1 to 250 inclusive. 0 is the broadcast node and is not a valid
        /// slave address.
        /// </summary>
        public const byte LCR_MAX_SLAVE_ADDR = 250;

        //LCR: maximum size of the "Tx" buffer (we use 38)
        public const byte LCR_MAX_TxBUFFER_SIZE = 38;

        //Extended Command Codes
        public const byte ESC = 0x1B;
        /// <summary>
        /// 0x7E is also the value of LCR_ABORT_REQUEST. A switch over mixed byte sets cannot hold
        /// both as cases.
        /// </summary>
        public const byte TILDE = 0x7E;

        //LCRL_YesNo, see lcrappl.h (0=YES, 1=NO)
        public const byte LCRL_YES = 0;
        public const byte LCRL_NO = 1;

        //LCRL_LockedUnlocked, see lcrappl.h (0=locked, 1=unlocked)
        public const byte LCRL_LOCKED = 0;
        public const byte LCRL_UNLOCKED = 1;

        //LCRNumCommands
        public const byte LCR_NUM_COMMANDS = 7;

        //LCRNumFields
        public const byte LCR_NUM_FIELDS = 100;

        //LCRTicketPresets & LCRTicketPresets_str There are 4 entries
        public const byte LCRL_PRESETS_NONE = 0;
        /// <summary>
        /// These are two bit flags: BOTH (3) is GROSS (1) combined with NET (2).
        /// </summary>
        public const byte LCRL_PRESETS_GROSS = 1;
        public const byte LCRL_PRESETS_NET = 2;
        public const byte LCRL_PRESETS_BOTH = 3;

        //LCRInventoryMode
        public const byte LCRL_CLEAR = 0;
        public const byte LCRL_MULTIPLE = 1;
        public const byte LCRL_RETAIN = 2;
        public const byte LCRL_INVENTORY = 3;

        //LCRStatus1
        public const ushort LCRSc_DEL_TICKET_PENDING = 0x0001;
        public const ushort LCRSc_SHIFT_TICKET_PENDING = 0x0002;
        public const ushort LCRSc_FLOW_ACTIVE = 0x0004;
        public const ushort LCRSc_DELIVERY_ACTIVE = 0x0008;
        public const ushort LCRSc_GROSS_PRESET_ACTIVE = 0x0010;
        public const ushort LCRSc_NET_PRESET_ACTIVE = 0x0020;
        public const ushort LCRSc_GROSS_PRESET_STOP = 0x0040;
        public const ushort LCRSc_NET_PRESET_STOP = 0x0080;
        public const ushort LCRSc_TVC_ACTIVE = 0x0100;
        public const ushort LCRSc_S1_CLOSE_REACHED = 0x0200;
        public const ushort LCRSc_BEGIN_DELIVERY = 0x0400;
        public const ushort LCRSc_NEW_DELIVERY_QUEUED = 0x0800;
        public const ushort LCRSc_INIT_WARNING = 0x1000;
        public const ushort LCRSc_CONFIG_EVENT = 0x2000;
        public const ushort LCRSc_CALIB_EVENT = 0x4000;

        //LCRStatus2
        public const ushort LCRSd_ROM_CHECKSUM = 0x0001;
        public const ushort LCRSd_TEMPERATURE = 0x0002;
        public const ushort LCRSd_VCF_TYPE = 0x0004;
        /// <summary>
        /// This shares bit 0x0004 with LCRSd_VCF_TYPE, so the bit alone cannot tell the two
        /// conditions apart. The same holds for 0x0008 on the next pair.
        /// </summary>
        public const ushort LCRSd_WATCHDOG = 0x0004;
        public const ushort LCRSd_VCF_PARAMETER = 0x0008;
        public const ushort LCRSd_VCF_SETUP = 0x0008;
        public const ushort LCRSd_VCF_DOMAIN = 0x0010;
        public const ushort LCRSd_METER_CALIBRATION = 0x0020;
        public const ushort LCRSd_PULSER_FAILURE = 0x0040;
        public const ushort LCRSd_PRESET_STOP = 0x0080;
        public const ushort LCRSd_NO_FLOW_STOP = 0x0100;
        public const ushort LCRSd_STOP_REQUEST = 0x0200;
        public const ushort LCRSd_DELIVERY_END_REQUEST = 0x0400;
        public const ushort LCRSd_POWER_FAIL = 0x0800;
        public const ushort LCRSd_PRESET_ERROR = 0x1000;
        public const ushort LCRSd_LAPPAD_ERROR = 0x2000;
        public const ushort LCRSd_PRINTER_ERROR = 0x4000;
        public const ushort LCRSd_DATA_ACCESS_ERROR = 0x8000;

        //LCRStatus3
        public const ushort LCRSm_UNKNOWN = 0x0007;       // Mode is unknown.
        /// <summary>
        /// Status3 packs several fields into one value: bits 0-2 hold the mode switch position, bit
        /// 3 the printing flag, bits 4-6 the meter state and bit 7 the error flag. Compare each
        /// field only after masking it out.
        /// </summary>
        public const ushort LCRSm_SWITCH_BETWEEN = 0;     // Mode switch is between the other positions

        public const ushort LCRSm_SWITCH_RUN = 1;         // Mode switch is in the RUN position.
        public const ushort LCRSm_SWITCH_STOP = 2;        // Mode switch is in the STOP position.
        public const ushort LCRSm_SWITCH_PRINT = 3;       // Mode switch is in the PRINT (Delivery) position.
        public const ushort LCRSm_SWITCH_SHIFT_PRINT = 4; // Mode switch is in the SHIFT PRINT position.
        public const ushort LCRSm_SWITCH_CALIBRATE = 5;   // Mode switch is in the CALIBRATE position.
        /// <summary>
        /// This is the mask for the switch field, not a position value. For example, (status &amp;
        /// 7) == 3 means PRINT. It equals LCRSm_UNKNOWN, so a masked value of 7 means the mode is
        /// unknown.
        /// </summary>
        public const ushort LCRSm_SWITCH = 7;             // Mode switch position.

        public const ushort LCRSm_PRINTING = 8;           // Set if a delivery ticket is printing (Local, Auxiliary, or Diagnostic)

        public const ushort LCRSm_STATE_RUN = 0;          // Meter is in the RUN state
        public const ushort LCRSm_STATE_STOP = 16;        // Meter is in the STOP state
        public const ushort LCRSm_STATE_END_DELIVERY = 32;// Meter is in the END_DELIVERY state
        public const ushort LCRSm_STATE_AUX = 48;         // Meter is in the AUX state
        public const ushort LCRSm_STATE_SHIFT = 64;       // Meter is in the SHIFT state
        public const ushort LCRSm_STATE_CALIBRATE = 80;   // Meter is in the CALIBRATE state
        public const ushort LCRSm_STATE_WAIT_NOFLOW = 96; // Meter is waiting in an end delivery state for no flow to print a delivery ticket.
        /// <summary>
        /// This is the mask for the state field (bits 4-6). For example, a status of 0xB3 gives
        /// (0xB3 &amp; 112) == 48, the AUX state, with switch position 3 and the error bit set. RUN
        /// is 0, so test the masked value, not whether a bit is nonzero.
        /// </summary>
        public const ushort LCRSm_STATE = 112;            // Current meter state.

        public const ushort LCRSm_ERROR = 128;            // Set if an error is present.

        //LCRStatus4
        public const ushort LCRSp_DELIVERY_TICKET = 0x0001;    // A Basic printable (Local, Auxiliary, or Diagnostic) delivery ticket is queued
        public const ushort LCRSp_SHIFT_TICKET = 0x0002;       // A shift ticket is queued
        public const ushort LCRSp_DIAGNOSTIC_TICKET = 0x0004;  // A printable diagnostic ticket is queued
        public const ushort LCRSp_USER_PRINT = 0x0008;         // A request to print the user ticket button ticket is queued
        public const ushort LCRSp_PrinterOutOfPaper = 0x0010;  // Set if the printer is out of paper
        public const ushort LCRSp_NoPrintProcessorOnline = 0x0020;// Set if the print processor is not online
        public const ushort LCRSp_ERROR_WARNING = 0x0040;      // If printer error discovered-set if unable to find printer or printer not responding
        public const ushort LCRSp_BUSY = 0x0080;               // Not Applicable

        //LCP Protocol's Node Address Constants
        public const byte LCP_PID_Host = 0;

        //LCPBaudRate, see lcprotoc.h
        public const byte LCP_Baud115200 = 0;
        public const byte LCP_Baud57600 = 1;
        public const byte LCP_Baud19200 = 2;
        public const byte LCP_Baud9600 = 3;
        public const byte LCP_Baud4800 = 4;
        public const byte LCP_Baud2400 = 5;
        /// <summary>
        /// The count follows the last index, so valid baud codes are 0 to 5. The same
        /// count-after-last pattern applies to LCP_NumTXEnables.
        /// </summary>
        public const byte LCP_NumBauds = 6;

        //LCPTxEnable, see lcprotoc.h
        public const byte LCP_TXEnableNone = 0;
        public const byte LCP_TXEnable_RTS = 1;
        public const byte LCP_TXEnableRTS = 2;
        public const byte LCP_TXEnable_DTR = 3;
        public const byte LCP_TXEnableDTR = 4;
        public const byte LCP_TXEnable_RTS_DTR = 5;
        public const byte LCP_TXEnableRTSDTR = 6;
        public const byte LCP_NumTXEnables = 7;

        //LCPNodeAddresses, see lcprotoc.h
        public const byte LCP_BroadcastNode = 0;
        public const byte LCP_NodeAddressLimit = 255;

        //LCPZ_Constants, see lcprotoc.h
        public const byte LCPZ_NameAndRevision = 15;

        //LCRFieldTypes are used by LCP_GET_TYPE command. see lcprotoc.h
        public const byte LCRT_TEXT = 0;
        public const byte LCRT_INTEGER = 1;
        public const byte LCRT_DATE = 2;
        public const byte LCRT_TIME = 3;
        public const byte LCRT_LONG = 4;
        public const byte LCRT_VOLUME = 5;
        public const byte LCRT_FFLOAT = 6;
        /// <summary>
        /// The type codes are not contiguous (0-6, then 50, 80, 90). Do not range-check them or use
        /// them as array indexes.
        /// </summary>
        public const byte LCRT_LIST = 50;
        public const byte LCRT_UFLOAT = 80;
        public const byte LCRT_SFLOAT = 90;

        //LCP Protocol's "Command Bytes" -- the first data byte of EVERY LCP message
        //LCP_XXX, see lcprotoc.h
        public const byte LCP_StatusMsgID = 0x01;
        public const byte LCP_StatusSynchronize = 0x02;
        public const byte LCP_StatusCheckRequest = 0x04;
        /// <summary>
        /// Several status bits carry two names (0x04 and 0x08). The meaning depends on which side
        /// sent the message, so read each name in that context.
        /// </summary>
        public const byte LCP_StatusBusy = 0x04;
        public const byte LCP_StatusAbortRequest = 0x08;
        public const byte LCP_StatusAborted = 0x08;
        public const byte LCP_StatusNoRequest = 0x10;
        public const byte LCP_StatusOverrun = 0x20;
        public const byte LCP_StatusUnsupported = 0x40;
        /// <summary>
        /// This bit is set on replies. It can be combined by OR with the other status bits in the
        /// same byte.
        /// </summary>
        public const byte LCP_StatusReply = 0x80;

        //The Second Byte of Data
        public const byte LCR_GET_TYPE = 0;
        public const byte LCR_GET_WIDTH = 1;
        public const byte LCR_GET_SECURITY = 2;

        //The Third Byte of the Data
        public const byte LCR_IDLE = 0;
        public const byte LCR_GET_FIELD = 32;
        public const byte LCR_SET_FIELD = 33;
        public const byte LCR_PRINT = 34;
        public const byte LCR_GET_STATUS = 35;
        public const byte LCR_ISSUE_COMMAND = 36;
        public const byte LCR_SET_DEVICE_ADDR = 37;
        public const byte LCR_GET_VERSION = 38;
        public const byte LCR_GET_SECURITY_LEVEL = 39;
        public const byte LCR_GET_DELIVERY_STATUS = 40;
        public const byte LCR_ACTIVATE_PUMP_AND_PRINT = 41; // Sets MultiPreset & BeginDelivery and Prints Ticket

        //LCP's Old versions were under Command Bytes, /see lcprotoc.h
        public const byte LCR_SET_BAUD_RATE = 0x7C;
        public const byte LCR_CHECK_REQUEST = 0x7D;
        public const byte LCR_ABORT_REQUEST = 0x7E;
        public const byte LCR_GET_FIELD_PARAMS = 0x7F;

        //LCP Protocol static constants used for all Flavors of the LCP Protocol
        public const int LCP_MsgOverhead = 8;
        public const int LCP_MsgSizeLimit = 523;

        public const int LCP_MID_Identify = 0;
        /// <summary>
        /// This is the lowest timeout value the protocol allows.
        /// </summary>
        public const int LCP_MinimumTimeout = 100;
        public const int LCP_NumPorts = 9;

    }
    public class LCRException : Exception
    {
        public LCRException(string iMessage) : base(iMessage) { }
        public LCRException(string iMessage, Exception iInnerEx) : base(iMessage, iInnerEx) { }

    }
    /// <summary>
    /// This is raised when the register replies but rejects the request. ReturnCode holds the code
    /// from that reply.
    /// </summary>
    public class LCRResponseException : LCRException
    {

        /// <summary>
        /// 0xFF is only a default. The constructor always overwrites it with the code it is given.
        /// </summary>
        private byte mCode = 0xFF;

        public byte ReturnCode { get { return mCode; } private set { mCode = value; } }

        public LCRResponseException(byte iCode, string iMessage) : base(iMessage) { mCode = iCode; }
    }
}
