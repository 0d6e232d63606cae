// Stand-in for the LCR-II meter register behind the serial port: it answers the LCP02 requests of
// DortaRia.Mobile.Registers' LCRProtocol (product info, field tables, fields, status, delivery status, commands,
// printing, queued requests) from the state it holds, and runs deliveries: product flows while the meter runs,
// gross and net volume grow by FlowPerPoll on each request answered, and the gross preset stops the flow.
using System.Buffers.Binary;
using System.Globalization;
using System.Text;
using DortaRia.Mobile.Registers.Shared.IO.Contracts;
using DortaRia.Mobile.Registers.Shared.IO.Registers.LCR;
using static DortaRia.Mobile.Registers.Shared.IO.Registers.LCR.LCRConstants;

namespace LcrMeter;

public sealed class LcrMeterRegister : ISerialDevice
{
    // This stand-in's field table; fields not named here answer "field not used".
    public const byte ProductName = 2;   // text, 16 characters
    public const byte SaleNumber = 3;    // long, counts deliveries, read only
    public const byte GrossVolume = 4;   // volume, read only
    public const byte NetVolume = 5;     // volume, read only (no temperature correction: net follows gross)
    public const byte GrossPreset = 6;   // volume, 0 = no preset
    public const byte Decimals = 8;      // list, the DecimalPlace code of the volumes

    private const int ParamBlock = 32;

    private readonly byte[] mTypes = new byte[LCR_NUM_FIELDS];
    private readonly byte[] mWidths = new byte[LCR_NUM_FIELDS];
    private readonly Dictionary<byte, byte[]> mFields = new();
    private readonly LcpFrameReader mReader = new();
    private readonly ReplyStream mReplies = new();
    private byte[]? mQueued;
    private int mPollsLeft;
    private int mGross, mNet, mSale;
    private bool mDeliveryActive, mFlowing, mTicketPending, mPresetStopped;
    private ushort mDeliveryCode;
    private ushort mState = LCRSm_STATE_STOP;

    /// <param name="saleNumber">The last sale number, which the meter keeps while switched off.</param>
    public LcrMeterRegister(byte node = 1, int flowPerPoll = 25, int saleNumber = 0)
    {
        Node = node;
        FlowPerPoll = flowPerPoll;
        mSale = saleNumber;
        Define(ProductName, LCRT_TEXT, 16);
        Define(SaleNumber, LCRT_LONG, 4);
        Define(GrossVolume, LCRT_VOLUME, 4);
        Define(NetVolume, LCRT_VOLUME, 4);
        Define(GrossPreset, LCRT_VOLUME, 4);
        Define(Decimals, LCRT_LIST, 1);
        mFields[Decimals][0] = (byte)DecimalPlace.LCRL_TENTHS;
    }

    public byte Node { get; }
    public int FlowPerPoll { get; }
    public bool IsOpen { get; private set; }
    public byte SecurityLevel { get; set; }
    /// <summary>When above 0, each request is answered "queued" and its reply comes after this many checks.</summary>
    public int QueuedPolls { get; set; }
    /// <summary>Requests still answered; at 0 the meter stays silent.</summary>
    public int RemainingAnswers { get; set; } = int.MaxValue;
    /// <summary>Replies still to be sent with a wrong CRC.</summary>
    public int CorruptReplies { get; set; }
    public byte[]? LastRequest { get; private set; }
    public List<string> Printed { get; } = new();

    public Stream BaseStream => mReplies;

    public bool Open() => IsOpen = true;

    public void Close() => IsOpen = false;

    public void Write(byte[] buffer, int offset, int count)
    {
        if (!IsOpen)
        {
            throw new InvalidOperationException("Port is closed");
        }
        for (int i = offset; i < offset + count; i++)
        {
            LcpFrame? frame = mReader.Push(buffer[i]);
            if (frame == null || !frame.CrcOk || frame.To != Node || frame.Data.Length == 0)
            {
                continue;
            }
            LastRequest = frame.Raw;
            if (RemainingAnswers <= 0)
            {
                continue;
            }
            RemainingAnswers--;
            Flow();
            byte status = (byte)(LCP_StatusReply | frame.Status);
            byte[] reply;
            if (frame.Data[0] == LCR_CHECK_REQUEST || frame.Data[0] == LCR_ABORT_REQUEST || frame.Data[0] == LCP_MID_Identify)
            {
                reply = Control(frame.Data);
            }
            else if (QueuedPolls > 0)
            {
                mQueued = frame.Data;
                mPollsLeft = QueuedPolls;
                reply = [(byte)LCRResult.LCP02Rd_REQUESTQUEUED];
            }
            else
            {
                reply = Answer(frame.Data) ?? [];
                if (reply.Length == 0)
                {
                    status |= LCP_StatusUnsupported;
                }
            }
            bool corrupt = CorruptReplies > 0;
            if (corrupt)
            {
                CorruptReplies--;
            }
            mReplies.Add(LcpFrame.Build(frame.From, Node, status, reply, corrupt));
        }
    }

    private byte[] Control(byte[] request)
    {
        if (request[0] == LCP_MID_Identify)
        {
            return [0, LCP02_PID_LCR, .. Encoding.ASCII.GetBytes("LCR-II")];
        }
        if (mQueued == null)
        {
            return [(byte)LCRResult.LCP02Rd_NOREQUESTQUEUED];
        }
        if (request[0] == LCR_ABORT_REQUEST)
        {
            mQueued = null;
            return [(byte)LCRResult.LCP02Rd_REQUESTABORTED];
        }
        if (mPollsLeft-- > 0)
        {
            return [(byte)LCRResult.LCP02Rd_REQUESTQUEUED];
        }
        byte[] queued = mQueued;
        mQueued = null;
        return Answer(queued) ?? [];
    }

    private byte[]? Answer(byte[] request)
    {
        byte device = DeviceStatus;
        switch (request[0])
        {
            case LCR_GET_FIELD:
            case LCR_SET_FIELD:
                if (request.Length < 2 || request[1] >= LCR_NUM_FIELDS)
                {
                    return [(byte)LCRResult.LCP02Rd_FIELDNUM];
                }
                byte field = request[1];
                if (!mFields.ContainsKey(field))
                {
                    return [(byte)LCRResult.LCP02Rg_FIELDNOTUSED, device];
                }
                if (request[0] == LCR_GET_FIELD)
                {
                    return [0, device, .. Read(field)];
                }
                return [(byte)SetField(field, request[2..]), device];

            case LCR_PRINT:
                Printed.Add(Encoding.ASCII.GetString(request, 1, request.Length - 1));
                return [0, device];

            case LCR_GET_STATUS:
                return [0, device, PrinterStatus, .. BigEndian(DeliveryStatus), .. BigEndian(mDeliveryCode)];

            case LCR_ISSUE_COMMAND:
                if (request.Length < 2 || request[1] >= LCR_NUM_COMMANDS)
                {
                    return [(byte)LCRResult.LCP02Rd_COMMANDNUM];
                }
                LCRResult result = Command((LCRCommand)request[1]);
                return [(byte)result, DeviceStatus];

            case LCR_GET_SECURITY_LEVEL:
                return [0, device, SecurityLevel];

            case LCR_GET_DELIVERY_STATUS:
                return [0, device, .. BigEndian(DeliveryStatus), .. BigEndian(mDeliveryCode)];

            case LCR_ACTIVATE_PUMP_AND_PRINT:
                return [(byte)Command(LCRCommand.LCRC_RUN)];

            case LCR_GET_FIELD_PARAMS:
                byte[]? table = request[1] == LCR_GET_TYPE ? mTypes : request[1] == LCR_GET_WIDTH ? mWidths : null;
                if (table == null)
                {
                    return [(byte)LCRResult.LCP02Rd_PARAMID];
                }
                int start = request[2] * ParamBlock;
                if (start >= table.Length)
                {
                    return [(byte)LCRResult.LCP02Rd_PARAMBLOCK];
                }
                return [0, request[2], .. table.AsSpan(start, Math.Min(ParamBlock, table.Length - start))];
        }
        return null;
    }

    private LCRResult SetField(byte field, byte[] data)
    {
        if (field == SaleNumber || field == GrossVolume || field == NetVolume)
        {
            return LCRResult.LCP02Rg_NEVERSETTABLE;
        }
        byte[] value = mFields[field];
        if (mTypes[field] == LCRT_TEXT ? data.Length > value.Length : data.Length != value.Length)
        {
            return LCRResult.LCP02Rd_FIELDDATA;
        }
        Array.Clear(value);
        data.CopyTo(value, 0);
        return LCRResult.LCPR_OK;
    }

    private LCRResult Command(LCRCommand command)
    {
        switch (command)
        {
            case LCRCommand.LCRC_RUN:
                if (mTicketPending)
                {
                    return LCRResult.LCP02Rg_PENDINGTICKET;
                }
                if (!mDeliveryActive)
                {
                    mDeliveryActive = true;
                    mPresetStopped = false;
                    mGross = mNet = 0;
                    mDeliveryCode = 0;
                    mSale++;
                }
                mFlowing = true;
                mState = LCRSm_STATE_RUN;
                break;
            case LCRCommand.LCRC_STOP:
                mFlowing = false;
                mState = LCRSm_STATE_STOP;
                if (mDeliveryActive)
                {
                    mDeliveryCode |= LCRSd_STOP_REQUEST;
                }
                break;
            case LCRCommand.LCRC_END_DELIVERY:
                if (!mDeliveryActive)
                {
                    return LCRResult.LCP02Rg_BADSTATE;
                }
                mFlowing = mDeliveryActive = false;
                mTicketPending = true;
                mDeliveryCode |= LCRSd_DELIVERY_END_REQUEST;
                mState = LCRSm_STATE_END_DELIVERY;
                break;
            case LCRCommand.LCRC_PRINT:
                if (!mTicketPending)
                {
                    return LCRResult.LCP02Rg_BADSTATE;
                }
                Printed.Add(string.Format(CultureInfo.InvariantCulture, "Sale {0} Gross {1} Net {2} {3}",
                    mSale, Volume(mGross), Volume(mNet), Encoding.ASCII.GetString(mFields[ProductName]).TrimEnd('\0')));
                mTicketPending = false;
                mState = LCRSm_STATE_STOP;
                break;
            default:
                mFlowing = false;
                mState = command == LCRCommand.LCRC_AUX ? LCRSm_STATE_AUX
                    : command == LCRCommand.LCRC_SHIFT ? LCRSm_STATE_SHIFT : LCRSm_STATE_CALIBRATE;
                break;
        }
        return LCRResult.LCPR_OK;
    }

    /// <summary>Time passes between two requests: product flows while the meter runs, up to the preset.</summary>
    private void Flow()
    {
        if (!mFlowing)
        {
            return;
        }
        mGross += FlowPerPoll;
        mNet += FlowPerPoll;
        int preset = BinaryPrimitives.ReadInt32BigEndian(mFields[GrossPreset]);
        if (preset > 0 && mGross >= preset)
        {
            mNet -= mGross - preset;
            mGross = preset;
            mFlowing = false;
            mPresetStopped = true;
            mDeliveryCode |= LCRSd_PRESET_STOP;
            mState = LCRSm_STATE_STOP;
        }
    }

    private byte[] Read(byte field) => field switch
    {
        SaleNumber => BigEndian32(mSale),
        GrossVolume => BigEndian32(mGross),
        NetVolume => BigEndian32(mNet),
        _ => mFields[field]
    };

    private byte DeviceStatus => (byte)mState;

    private byte PrinterStatus => mTicketPending ? (byte)LCRSp_DELIVERY_TICKET : (byte)0;

    private ushort DeliveryStatus
    {
        get
        {
            int status = 0;
            if (mTicketPending) status |= LCRSc_DEL_TICKET_PENDING;
            if (mFlowing) status |= LCRSc_FLOW_ACTIVE;
            if (mDeliveryActive) status |= LCRSc_DELIVERY_ACTIVE;
            if (mDeliveryActive && BinaryPrimitives.ReadInt32BigEndian(mFields[GrossPreset]) > 0) status |= LCRSc_GROSS_PRESET_ACTIVE;
            if (mPresetStopped) status |= LCRSc_GROSS_PRESET_STOP;
            return (ushort)status;
        }
    }

    private string Volume(int counts) =>
        LCRHelper.CalculateDecimalValue(counts, (DecimalPlace)mFields[Decimals][0]).ToString(CultureInfo.InvariantCulture);

    private void Define(byte field, byte type, byte width)
    {
        mTypes[field] = type;
        mWidths[field] = width;
        mFields[field] = new byte[type == LCRT_TEXT ? width + 1 : width];
    }

    private static byte[] BigEndian(ushort value) => [(byte)(value >> 8), (byte)value];

    private static byte[] BigEndian32(int value)
    {
        byte[] bytes = new byte[4];
        BinaryPrimitives.WriteInt32BigEndian(bytes, value);
        return bytes;
    }

    /// <summary>The bytes the meter has sent and the host not yet read; ReadByte gives -1 when none wait (no answer).</summary>
    private sealed class ReplyStream : Stream
    {
        private readonly Queue<byte> mBytes = new();

        public void Add(byte[] bytes)
        {
            foreach (byte b in bytes) mBytes.Enqueue(b);
        }

        public override int ReadByte() => mBytes.Count > 0 ? mBytes.Dequeue() : -1;

        public override int Read(byte[] buffer, int offset, int count)
        {
            int n = 0;
            while (n < count && mBytes.Count > 0) buffer[offset + n++] = mBytes.Dequeue();
            return n;
        }

        public override bool CanRead => true;
        public override bool CanSeek => false;
        public override bool CanWrite => false;
        public override long Length => mBytes.Count;
        public override long Position { get => 0; set => throw new NotSupportedException(); }
        public override void Flush() { }
        public override long Seek(long offset, SeekOrigin origin) => throw new NotSupportedException();
        public override void SetLength(long value) => throw new NotSupportedException();
        public override void Write(byte[] buffer, int offset, int count) => throw new NotSupportedException();
    }
}
