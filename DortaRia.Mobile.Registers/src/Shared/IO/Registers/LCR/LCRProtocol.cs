/*
 * Drives a request/response protocol with LCR devices over a serial device. Each public call
 * frames a request, writes it, waits SendMessageWaitDelay milliseconds, reads one reply frame,
 * checks its CRC and passes the payload to a Proc handler, which decodes it into instance fields
 * or into arrays the caller supplied. A frame is two TILDE bytes, then destination node, source
 * node (HostNode), status byte, payload length, payload and a two-byte CRC, and an ESC is written
 * before any ESC or TILDE byte after the header. A device may answer with a queued code instead of
 * data; mRequestCode then records the pending request, new requests are refused, and
 * LCP02CheckRequest polls until the real reply arrives and sends it to the matching handler.
 * LCP02Open must run first, because it opens the device and loads the field type and width tables
 * that LCP02SetField depends on.
 */
using DortaRia.Mobile.Registers.Shared.IO.Contracts;

namespace DortaRia.Mobile.Registers.Shared.IO.Registers.LCR;

public class LCRProtocol : ILCRProtocol
{
    /// <summary>
    /// Milliseconds to sleep after each write. The constructor copies it into SendMessageWaitDelay,
    /// and callers can change it afterwards.
    /// </summary>
    private const int DEFAULT_SENDMESSAGEWAITDELAY = 500;
    /// <summary>
    /// Written as the source node of every outgoing frame.
    /// </summary>
    private const byte HostNode = 255;

    /// <summary>
    /// Set by LCP02Open and dereferenced with ! everywhere else, so any call that reaches the port
    /// before Open throws a NullReferenceException.
    /// </summary>
    private ISerialDevice? mDevice;
    private readonly byte[] mNode = new byte[100];
    /// <summary>
    /// Zero means no request is pending. Otherwise it holds the LCRRequest code whose reply the
    /// device still owes. Every Proc handler sets it back to zero, and LCP02CheckRequest uses it to
    /// choose which handler decodes a late reply.
    /// </summary>
    private byte mRequestCode;
    /// <summary>
    /// Status byte placed in every outgoing frame. LCP02Open sets it to 2, and nothing in this
    /// class changes it afterwards.
    /// </summary>
    private byte mStatus;
    /// <summary>
    /// Write position in mFieldBuffer while LCP02GetFieldParameter gathers a table block by block.
    /// </summary>
    private byte mFieldIndex;
    /// <summary>
    /// Device status byte taken from GetField, SetField, GetStatus and GetDeliveryStatus replies.
    /// It is not cleared between calls, so a call whose reply carried no status reports the value
    /// left by an earlier call.
    /// </summary>
    private byte mDeviceStatus;
    /// <summary>
    /// Type code of each field, indexed by field number. LCP02Open fills it, and until then every
    /// entry is zero.
    /// </summary>
    private byte[] mFieldTypes = new byte[LCRConstants.LCR_NUM_FIELDS];
    /// <summary>
    /// Width of each field, indexed by field number. LCP02Open fills it, and LCP02FieldSize uses it
    /// to size text fields.
    /// </summary>
    private byte[] mFieldWidths = new byte[LCRConstants.LCR_NUM_FIELDS];
    /// <summary>
    /// Filled by ProcGetStatus and ProcGetDeliveryStatus. The public status calls return it as it
    /// stands once the exchange has finished.
    /// </summary>
    private LCRStatus mLCRStatus;
    /// <summary>
    /// Caller's array kept so that ProcGetSecurityLevel can write into it, including when the reply
    /// arrives later through LCP02CheckRequest.
    /// </summary>
    private byte[]? mSecurityLevel;
    /// <summary>
    /// Caller's array kept by LCP02GetField so that ProcGetField, run now or later from
    /// LCP02CheckRequest, copies field bytes into it.
    /// </summary>
    private byte[]? mFieldData;
    /// <summary>
    /// Target array of LCP02GetFieldParameter. ProcGetFieldParameter appends each block at
    /// mFieldIndex.
    /// </summary>
    private byte[]? mFieldBuffer;

    /// <summary>
    /// The frame fields in the order ValidateMessage expects them, one state per field. Data is
    /// skipped when the length byte is zero.
    /// </summary>
    enum MessageState
    {
        Header1,
        Header2,
        To,
        From,
        Status,
        Length,
        Data,
        CRCLow,
        CRCHigh
    }

    /// <summary>
    /// Delay after each write, in milliseconds. A value of zero or less skips the sleep.
    /// </summary>
    public int SendMessageWaitDelay { get; set; }

    public LCRProtocol() => SendMessageWaitDelay = DEFAULT_SENDMESSAGEWAITDELAY;

    /// <summary>
    /// Opens the device and then reads the field type and width tables from iNode. If the port
    /// fails to open, an exception is thrown before any request is sent.
    /// </summary>
    public void LCP02Open(ISerialDevice iDevice, byte iNode)
    {
        // Clears any request left pending from earlier use of this instance, so the first request
        // after Open is not refused as queued.
        mRequestCode = 0;
        mNode[0] = iNode;
        mStatus = 2;
        try
        {
            mDevice = iDevice;
            if (!mDevice.Open())
            {
                throw new InvalidOperationException("Open port fail");
            }
        }
        catch
        {
            throw;
        }
        // mFieldTypes is the buffer LCP02GetFieldParameter appends into, so the type table is
        // filled in place. A failure is only traced: Open still completes, and the zero entries
        // then make LCP02FieldSize return 0 for those fields.
        LCRResult lResult = LCP02GetFieldParameter(iNode, (byte)LCRField.LCR_GET_TYPE, ref mFieldTypes);
        if (lResult != LCRResult.LCPR_OK)
        {
            LCRTrace.WriteLine("LCP02GetFieldParameter(...LCR_GET_TYPE...) failed with {0}", lResult);
        }
        // Same block read for the width table. Text field sizes in LCP02FieldSize depend on it.
        lResult = LCP02GetFieldParameter(iNode, (byte)LCRField.LCR_GET_WIDTH, ref mFieldWidths);
        if (lResult != LCRResult.LCPR_OK)
        {
            LCRTrace.WriteLine("LCP02GetFieldParameter(...LCR_GET_WIDTH...) failed with {0}", lResult);
        }
        // Created only after both table reads, so the status calls use a fresh object once Open
        // has run.
        mLCRStatus = new LCRStatus();
        LCRTrace.WriteLineIf(LCRTrace.Verbose, "LCR is open.");
    }

    /// <summary>
    /// Leaves mRequestCode and the field tables untouched. A later LCP02Open resets the request
    /// code and reloads both tables.
    /// </summary>
    public void LCP02Close()
    {
        mDevice!.Close();
        LCRTrace.WriteLineIf(LCRTrace.Verbose, "LCR is closed.");
    }

    /// <summary>
    /// Reads the contents of a specific field within a device node.
    /// The field buffer must be large enough to except all field's bytes.
    /// </summary>
    /// <param name="iNode">Device node</param>
    /// <param name="iFieldNumber">Field number</param>
    /// <param name="oFieldData">Field data</param>
    /// <returns>LCRResult status</returns>
    public LCRResult LCP02GetField(byte iNode, LCRField iFieldNumber, ref byte[] oFieldData, out byte oDeviceStatus)
    {
        LCRResult lResult;
        byte BufferFullRetry = 0;
        // Kept in a field because the copy into the caller's array happens inside ProcGetField,
        // which may only run later through LCP02CheckRequest.
        mFieldData = oFieldData;
        // One attempt per pass. The loop repeats while the result is LCPR_BufferOverflow: a device
        // reply with that code repeats the request and resets the counter, and LCPR_NoResponse is
        // turned into it once, so two NoResponse results in a row end the loop with NoResponse.
        do
        {
            lResult = LCP02GetFieldInternal(iNode, iFieldNumber, LCRMode.LCRM_NO_WAIT);
            // The internal call refused because another request is still pending on this instance.
            // The new request is not sent; the wait below finishes the pending one, and its result
            // is what the caller receives.
            if (lResult == LCRResult.LCP02Ra_QUEUEDREQUEST)
            {
                lResult = LCRResult.LCP02Rd_REQUESTQUEUED;
            }
            else if (lResult == LCRResult.LCPR_NoResponse)
            {
                // First NoResponse: counter 1, below 2, so the result becomes BufferOverflow and
                // the loop sends again. Second NoResponse: counter 2, so the result stays
                // NoResponse and the loop exits.
                BufferFullRetry++;
                if (BufferFullRetry < 2)
                {
                    lResult = LCRResult.LCPR_BufferOverflow;
                }
            }
            else
            {
                // Any other result resets the counter, so only consecutive NoResponse results
                // count towards the limit.
                BufferFullRetry = 0;
            }
        } while (lResult == LCRResult.LCPR_BufferOverflow);

        if (lResult == LCRResult.LCP02Rd_REQUESTQUEUED)
        {
            // Reached when the device answered with REQUESTQUEUED in no-wait mode, or when an
            // earlier request was pending. WaitForQueuedRequest polls with LCR_CHECK_REQUEST until
            // ProcGetField has run or a final code arrives.
            lResult = WaitForQueuedRequest(iNode);
        }
        // Read only after the wait, because ProcGetField sets mDeviceStatus whenever the reply is
        // decoded.
        oDeviceStatus = mDeviceStatus;
        return lResult;
    }

    /// <summary>
    /// Writes the contents of a specific field within a device node.
    /// </summary>
    /// <param name="iNode">Device node</param>
    /// <param name="iFieldNumber">Field number</param>
    /// <param name="iFieldData">Field data</param>
    /// <returns>LCRResult status</returns>
    public LCRResult LCP02SetField(byte iNode, LCRField iFieldNumber, byte[] iFieldData, out byte oDeviceStatus)
    {
        LCRResult lResult;
        byte lBufferFullRetry = 0;
        // Same retry scheme as LCP02GetField: queued results are waited for, and a single
        // LCPR_NoResponse is retried once.
        do
        {
            lResult = LCP02SetFieldInternal(iNode, iFieldNumber, iFieldData, LCRMode.LCRM_NO_WAIT);
            if (lResult == LCRResult.LCP02Ra_QUEUEDREQUEST)
            {
                lResult = LCRResult.LCP02Rd_REQUESTQUEUED;
            }
            else if (lResult == LCRResult.LCPR_NoResponse)
            {
                lBufferFullRetry++;
                if (lBufferFullRetry < 2)
                {
                    lResult = LCRResult.LCPR_BufferOverflow;
                }
            }
            else
            {
                lBufferFullRetry = 0;
            }
        } while (lResult == LCRResult.LCPR_BufferOverflow);

        if (lResult == LCRResult.LCP02Rd_REQUESTQUEUED)
        {
            lResult = WaitForQueuedRequest(iNode);
        }
        oDeviceStatus = mDeviceStatus;
        return lResult;
    }

    /// <summary>
    /// Executes the LCR_GET_STATUS command.
    /// </summary>
    /// <param name="iNode">Device node</param>
    /// <param name="oStatus">Current status</param>
    /// <returns>LCRResult status</returns>
    public LCRResult LCP02GetStatus(byte iNode, out LCRStatus oStatus, out byte oDeviceStatus)
    {
        LCRResult lResult;
        byte lBufferFullRetry = 0;
        // Same retry and wait scheme as LCP02GetField. The decoded values end up in mLCRStatus,
        // which is handed back once all waiting is done.
        do
        {
            lResult = LCP02GetStatusInternal(iNode, LCRMode.LCRM_NO_WAIT);
            if (lResult == LCRResult.LCP02Ra_QUEUEDREQUEST)
            {
                lResult = LCRResult.LCP02Rd_REQUESTQUEUED;
            }
            else if (lResult == LCRResult.LCPR_NoResponse)
            {
                lBufferFullRetry++;
                if (lBufferFullRetry < 2)
                {
                    lResult = LCRResult.LCPR_BufferOverflow;
                }
            }
            else
            {
                lBufferFullRetry = 0;
            }
        } while (lResult == LCRResult.LCPR_BufferOverflow);

        if (lResult == LCRResult.LCP02Rd_REQUESTQUEUED)
        {
            lResult = WaitForQueuedRequest(iNode);
        }
        // Points at the shared mLCRStatus object, which ProcGetStatus filled if the reply decoded
        // with a zero return code.
        oStatus = mLCRStatus;
        oDeviceStatus = mDeviceStatus;
        return lResult;
    }

    /// <summary>
    /// Issues the LCR_PRINT command and blocks untill LCR_CHECK_REQUEST reponse code has been received.
    /// </summary>
    /// <param name="iNode">Device node</param>
    /// <param name="iText">Text to be printed</param>
    /// <param name="iTextLen">The lenght of the text</param>
    public void LCP02Print(byte iNode, byte[] iText, int iTextLen)
    {
        LCRResult lResult;
        byte lBufferFullRetry = 0;
        // Same retry and wait scheme as LCP02GetField. Texts longer than 37 bytes are refused by
        // LCP02PrintInternal, and that refusal surfaces as the exception below.
        do
        {
            lResult = LCP02PrintInternal(iNode, iText, iTextLen, LCRMode.LCRM_NO_WAIT);
            if (lResult == LCRResult.LCP02Ra_QUEUEDREQUEST)
            {
                lResult = LCRResult.LCP02Rd_REQUESTQUEUED;
            }
            else if (lResult == LCRResult.LCPR_NoResponse)
            {
                lBufferFullRetry++;
                if (lBufferFullRetry < 2)
                {
                    lResult = LCRResult.LCPR_BufferOverflow;
                }
            }
            else
            {
                lBufferFullRetry = 0;
            }
        } while (lResult == LCRResult.LCPR_BufferOverflow);

        if (lResult == LCRResult.LCP02Rd_REQUESTQUEUED)
        {
            lResult = WaitForQueuedRequest(iNode);
        }

        // Any final code other than LCPR_OK, including a refusal before sending, is reported by
        // throwing instead of returning.
        if (lResult != LCRResult.LCPR_OK)
        {
            LCRTrace.WriteLineIf(LCRTrace.Error, "Print text fail");
            throw new LCRResponseException((byte)lResult, "Print text fail");
        }
    }

    /// <summary>
    /// Issues the command to get the blender to execute the function requested in the LCR_ISSUE_COMMAND command function
    /// </summary>
    /// <param name="iNode">Device node</param>
    /// <param name="iCommand">Issued command</param>
    /// <param name="iMode">Low-level error mode</param>
    public LCRResult LCP02IssueCommand(byte iNode, LCRCommand iCommand, LCRMode iMode)
    {
        // Single attempt with no retry loop. With LCRM_WAIT or LCRM_ABORT, ProcLowLevelError
        // resolves a queued answer; with LCRM_NO_WAIT, the caller gets REQUESTQUEUED and must
        // finish the request with LCP02CheckRequest.
        LCRResult lResult = LCRResult.LCPR_GeneralError;
        byte[] lData = new byte[2];
        byte lOutputLength;
        byte[] lOutput;

        // Refuses while another request is pending, because a late reply is matched to its request
        // only through mRequestCode.
        if (mRequestCode != 0)
        {
            lResult = LCRResult.LCP02Ra_QUEUEDREQUEST;
        }
        else if (iNode < LCRConstants.LCR_MIN_SLAVE_ADDR || iNode > LCRConstants.LCR_MAX_SLAVE_ADDR)
        {
            lResult = LCRResult.LCP02Ra_DEVICE;
        }
        else if ((byte)iCommand >= (byte)LCRCommand.LCR_MAXCOMMAND)
        {
            lResult = LCRResult.LCP02Ra_COMMANDNUM;
        }
        else
        {
            // Payload is the request code followed by the command number.
            lData[0] = (byte)LCRRequest.LCR_ISSUE_COMMAND;
            lData[1] = (byte)iCommand;
            if (LCPSendRequest(iNode, mStatus, lData, 2, out lOutput, out lOutputLength))
            {
                // Set before ProcLowLevelError runs, because LCP02AbortRequest and
                // LCP02CheckRequest refuse to act while mRequestCode is zero.
                mRequestCode = (byte)LCRRequest.LCR_ISSUE_COMMAND;
                // A one-byte nonzero payload is a bare result code, such as REQUESTQUEUED, not a
                // command reply.
                if (lOutputLength == 1 && lOutput[0] != 0)
                {
                    lResult = ProcLowLevelError(iNode, iMode, (LCRResult)lOutput[0]);
                }
                else
                {
                    // A full reply must be 2 bytes long. ProcIssueCommand returns its first byte
                    // and clears mRequestCode.
                    lResult = ProcIssueCommand(lOutput, lOutputLength);
                }
            }
        }
        return lResult;
    }

    /// <summary>
    /// Determines the success or failure of the fueling process.
    /// </summary>
    /// <param name="iNode">Device node</param>
    /// <param name="oStatus">Current status</param>
    /// <returns>LCRResult status</returns>
    public LCRResult LCP02GetDeliveryStatus(byte iNode, out LCRStatus oStatus, out byte oDeviceStatus)
    {
        LCRResult lResult;
        byte lBufferFullRetry = 0;
        do
        {
            // Runs in LCRM_WAIT mode, so ProcLowLevelError already polls a queued answer to the
            // end. The wait below is only reached when another request was pending.
            lResult = LCP02GetDeliveryStatusInternal(iNode, LCRMode.LCRM_WAIT);
            if (lResult == LCRResult.LCP02Ra_QUEUEDREQUEST)
            {
                lResult = LCRResult.LCP02Rd_REQUESTQUEUED;
            }
            else if (lResult == LCRResult.LCPR_NoResponse)
            {
                lBufferFullRetry++;
                if (lBufferFullRetry < 2)
                {
                    lResult = LCRResult.LCPR_BufferOverflow;
                }
            }
            else
            {
                lBufferFullRetry = 0;
            }
        } while (lResult == LCRResult.LCPR_BufferOverflow);

        if (lResult == LCRResult.LCP02Rd_REQUESTQUEUED)
        {
            lResult = WaitForQueuedRequest(iNode);
        }
        // Returns the shared mLCRStatus, updated by ProcGetDeliveryStatus only when the reply
        // decoded with a zero return code.
        oStatus = mLCRStatus;
        oDeviceStatus = mDeviceStatus;
        return lResult;
    }

    /// <summary>
    /// Sends a response from COCO to the customer card to validate and activate the pump for
    /// customer card authorization on card systems. This also prints a weigh ticket receipt on card systems.
    /// </summary>
    public LCRResult LCP02ActivatePumpAndPrint(byte iNode, LCRMode iMode)
    {
        // Single attempt, with the same refusal rules and queued handling as LCP02IssueCommand.
        LCRResult lResult = LCRResult.LCPR_GeneralError;
        byte[] lData = new byte[1];
        byte lOutputLength;
        byte[] lOutput;

        if (mRequestCode != 0)
        {
            lResult = LCRResult.LCP02Ra_QUEUEDREQUEST;
        }
        else if (iNode < LCRConstants.LCR_MIN_SLAVE_ADDR || iNode > LCRConstants.LCR_MAX_SLAVE_ADDR)
        {
            lResult = LCRResult.LCP02Ra_DEVICE;
        }
        else
        {
            // The payload is only the request code; this request carries no arguments.
            lData[0] = (byte)LCRRequest.LCR_ACTIVATE_PUMP_PRINT;
            if (LCPSendRequest(iNode, mStatus, lData, 1, out lOutput, out lOutputLength))
            {
                mRequestCode = (byte)LCRRequest.LCR_ACTIVATE_PUMP_PRINT;
                // Any one-byte nonzero reply is treated as a bare result code here.
                // ProcActivatePumpAndPrint therefore only ever sees a zero byte (success) or a
                // reply of the wrong size.
                if (lOutputLength == 1 && lOutput[0] != 0)
                {
                    lResult = ProcLowLevelError(iNode, iMode, (LCRResult)lOutput[0]);
                }
                else
                {
                    lResult = ProcActivatePumpAndPrint(lOutput, lOutputLength);
                }
            }
        }
        return lResult;
    }

    /// <summary>
    /// Reads the security level of the device
    /// </summary>
    /// <param name="iNode">Device node</param>
    /// <param name="oSecurityLevel">Security level</param>
    /// <returns>LCRResult status</returns>
    public LCRResult LCP02GetSecurityLevel(byte iNode, ref byte[] oSecurityLevel)
    {
        LCRResult lResult;
        byte lBufferFullRetry = 0;
        // Kept so that ProcGetSecurityLevel writes into the caller's array, even when the reply
        // comes later through LCP02CheckRequest.
        mSecurityLevel = oSecurityLevel;
        do
        {
            // Same retry and wait scheme as LCP02GetField. This call returns no device status.
            lResult = LCP02GetSecurityLevelInternal(iNode, LCRMode.LCRM_NO_WAIT);
            if (lResult == LCRResult.LCP02Ra_QUEUEDREQUEST)
            {
                lResult = LCRResult.LCP02Rd_REQUESTQUEUED;
            }
            else if (lResult == LCRResult.LCPR_NoResponse)
            {
                lBufferFullRetry++;
                if (lBufferFullRetry < 2)
                {
                    lResult = LCRResult.LCPR_BufferOverflow;
                }
            }
            else
            {
                lBufferFullRetry = 0;
            }
        } while (lResult == LCRResult.LCPR_BufferOverflow);

        if (lResult == LCRResult.LCP02Rd_REQUESTQUEUED)
        {
            lResult = WaitForQueuedRequest(iNode);
        }
        return lResult;
    }

    /// <summary>
    /// Aborts the queued request
    /// </summary>
    /// <param name="iNode">Device node</param>
    /// <returns>LCR result code</returns>
    public LCRResult LCP02AbortRequest(byte iNode)
    {
        // Sends the abort for whatever request mRequestCode records, and the reply must be one
        // result byte. mRequestCode is cleared on REQUESTABORTED, on NOREQUESTQUEUED, or when the
        // send gets no valid reply; any other single-byte answer leaves the request pending.
        LCRResult lResult = LCRResult.LCPR_GeneralError;
        // LCR_ABORT_REQUEST is 0x7E, the same value as the frame marker. LCPAppendByte escapes
        // it on the wire.
        byte[] lData = [LCRConstants.LCR_ABORT_REQUEST];
        byte lOutputLength;
        byte[]? lOutput;

        // Nothing is pending, so no frame is sent.
        if (mRequestCode == 0)
        {
            lResult = LCRResult.LCP02Ra_NOREQUESTQUEUED;
        }
        else if (LCPSendRequest(iNode, mStatus, lData, 1, out lOutput, out lOutputLength))
        {
            if (lOutputLength == 1)
            {
                lResult = (LCRResult)lOutput![0];
                if (lResult == LCRResult.LCP02Rd_REQUESTABORTED || lResult == LCRResult.LCP02Rd_NOREQUESTQUEUED)
                {
                    mRequestCode = 0;
                }
            }
            else
            {
                lResult = LCRResult.LCP02Ra_MSGSIZE;
                LCRTrace.WriteLineIf(LCRTrace.Error, "Abort request fail. Wrong response size.");
            }
        }
        else
        {
            // Without a valid reply, the host drops its record of the pending request so that
            // later requests are not refused.
            mRequestCode = 0;
        }
        return lResult;
    }

    /// <summary>
    /// Checks if the device can be reached or not
    /// </summary>
    /// <param name="iNode">Device node</param>
    /// <returns>LCR result code</returns>
    public LCRResult LCP02AreYouThere(byte iNode)
    {
        // Checks the node range, then asks the device for product information. Only an OK reply
        // whose PID equals LCP02_PID_LCR counts as present.
        LCRResult lResult;
        if (iNode < LCRConstants.LCR_MIN_SLAVE_ADDR || iNode > LCRConstants.LCR_MAX_SLAVE_ADDR)
        {
            lResult = LCRResult.LCP02Ra_DEVICE;
        }
        else
        {
            // lName is null, so LCPGetProductInformation copies no name and only the PID is read
            // back through lPID.
            byte lPID = HostNode;
            byte[]? lName = null;
            lResult = LCPGetProductInformation(iNode, ref lPID, ref lName);
            // A device that answers with another PID is reported as LCPR_NoResponse, the same as a
            // device that does not answer.
            if (LCRResult.LCPR_OK == lResult && lPID != LCRConstants.LCP02_PID_LCR)
            {
                lResult = LCRResult.LCPR_NoResponse;
            }
        }
        return lResult;
    }

    /// <summary>
    /// View or cancel the result of queued request
    /// </summary>
    /// <param name="iNode">Device node</param>
    /// <returns>LCR result code</returns>
    public LCRResult LCP02CheckRequest(byte iNode)
    {
        // Polls the device about the request recorded in mRequestCode. A bare one-byte code is
        // returned as it is; a full reply is decoded by the Proc handler for that request, which
        // also clears mRequestCode.
        LCRResult lResult = LCRResult.LCPR_GeneralError;
        byte[] lData = [(byte)LCRRequest.LCR_CHECK_REQUEST];
        byte lOutputLength;
        byte[]? lOutput;

        // No request is pending, so no frame is sent.
        if (mRequestCode == 0)
        {
            lResult = LCRResult.LCP02Ra_NOREQUESTQUEUED;
        }
        else if (LCPSendRequest(iNode, mStatus, lData, 1, out lOutput, out lOutputLength))
        {
            // A one-byte nonzero payload is a status code, not the reply data. A one-byte zero
            // payload falls through to the handler, so a single zero byte completes
            // LCR_ACTIVATE_PUMP_PRINT.
            if (lOutputLength == 1 && lOutput![0] != 0)
            {
                lResult = (LCRResult)lOutput[0];
                // The request stays pending only while the device still says REQUESTQUEUED. Any
                // other code ends it.
                if (lResult != LCRResult.LCP02Rd_REQUESTQUEUED)
                {
                    mRequestCode = 0;
                }
            }
            else
            {
                // Sends the late reply to the handler that matches the pending request. For
                // GET_FIELD, GET_SECURITY and GET_FIELD_PARAM, the caller arrays saved earlier in
                // mFieldData, mSecurityLevel and mFieldBuffer receive the data here.
                lResult = mRequestCode switch
                {
                    (byte)LCRRequest.LCR_GET_FIELD => ProcGetField(lOutput!, lOutputLength),
                    (byte)LCRRequest.LCR_SET_FIELD => ProcSetField(lOutput!, lOutputLength),
                    (byte)LCRRequest.LCR_PRINT => ProcPrint(lOutput!, lOutputLength),
                    (byte)LCRRequest.LCR_GET_STATUS => ProcGetStatus(lOutput!, lOutputLength),
                    (byte)LCRRequest.LCR_ISSUE_COMMAND => ProcIssueCommand(lOutput!, lOutputLength),
                    (byte)LCRRequest.LCR_GET_SECURITY => ProcGetSecurityLevel(lOutput!, lOutputLength),
                    (byte)LCRRequest.LCR_GET_FIELD_PARAM => ProcGetFieldParameter(lOutput!, lOutputLength),
                    (byte)LCRRequest.LCR_GET_DELIVERY_STATUS => ProcGetDeliveryStatus(lOutput!, lOutputLength),
                    (byte)LCRRequest.LCR_ACTIVATE_PUMP_PRINT => ProcActivatePumpAndPrint(lOutput!, lOutputLength),
                    _ => LCRResult.LCP02Ra_REQUESTCODE,
                };
            }
        }
        else
        {
            mRequestCode = 0;
        }
        return lResult;
    }

    /// <summary>
    /// Executes the LCR_GET_STATUS command.
    /// </summary>
    /// <param name="iNode">Device node</param>
    /// <param name="iMode">Low-level error mode</param>
    private LCRResult LCP02GetStatusInternal(byte iNode, LCRMode iMode)
    {
        // Sends LCR_GET_STATUS once after the pending-request and node-range checks. A queued
        // answer is handled by ProcLowLevelError according to iMode.
        LCRResult lResult = LCRResult.LCPR_GeneralError;
        byte[] lData = [(byte)LCRRequest.LCR_GET_STATUS];
        byte lOutputLength;
        byte[] lOutput;

        if (mRequestCode != 0)
        {
            lResult = LCRResult.LCP02Ra_QUEUEDREQUEST;
        }
        else if (iNode < LCRConstants.LCR_MIN_SLAVE_ADDR || iNode > LCRConstants.LCR_MAX_SLAVE_ADDR)
        {
            lResult = LCRResult.LCP02Ra_DEVICE;
        }
        else
        {
            if (LCPSendRequest(iNode, mStatus, lData, 1, out lOutput, out lOutputLength))
            {
                // Set before ProcLowLevelError runs, so that a later LCP02CheckRequest sends the
                // delayed reply to ProcGetStatus.
                mRequestCode = (byte)LCRRequest.LCR_GET_STATUS;
                if (lOutputLength == 1 && lOutput[0] != 0)
                {
                    lResult = ProcLowLevelError(iNode, iMode, (LCRResult)lOutput[0]);
                }
                else
                {
                    lResult = ProcGetStatus(lOutput, lOutputLength);
                }
            }
        }
        return lResult;
    }

    /// <summary>
    /// Executes the LCR_PRINT command.
    /// </summary>
    /// <param name="iNode">Device node</param>
    /// <param name="iText">Text to be printed</param>
    /// <param name="iTextLen">The lenght of the text</param>
    /// <param name="iMode">Low-level error mode</param>
    private LCRResult LCP02PrintInternal(byte iNode, byte[] iText, int iTextLen, LCRMode iMode)
    {
        // Sends the request code followed by the text bytes. iTextLen, not iText.Length, decides
        // how many bytes are copied.
        LCRResult lResult = LCRResult.LCPR_GeneralError;
        byte lOutputLength;
        byte[] lOutput;

        if (mRequestCode != 0)
        {
            lResult = LCRResult.LCP02Ra_QUEUEDREQUEST;
        }
        else if (iNode < LCRConstants.LCR_MIN_SLAVE_ADDR || iNode > LCRConstants.LCR_MAX_SLAVE_ADDR)
        {
            lResult = LCRResult.LCP02Ra_DEVICE;
        }
        else if (iTextLen > 37)
        {
            // With the request code byte, the payload is at most 38 bytes.
            lResult = LCRResult.LCP02Ra_FIELDDATA;
        }
        else
        {
            // Example: iTextLen 5 gives a 6-byte payload, with the request code at index 0 and the
            // text at indexes 1 to 5.
            byte[] lData = new byte[iTextLen + 1];
            lData[0] = (byte)LCRRequest.LCR_PRINT;
            Array.Copy(iText, 0, lData, 1, iTextLen);
            if (LCPSendRequest(iNode, mStatus, lData, (byte)(iTextLen + 1), out lOutput, out lOutputLength))
            {
                mRequestCode = (byte)LCRRequest.LCR_PRINT;
                if (lOutputLength == 1 && lOutput[0] != 0)
                {
                    lResult = ProcLowLevelError(iNode, iMode, (LCRResult)lOutput[0]);
                }
                else
                {
                    lResult = ProcPrint(lOutput, lOutputLength);
                }
            }
        }
        return lResult;
    }

    /// <summary>
    /// Reads the versions of the protocol and app, PID, name, and serial number.
    /// The return buffer must be atleast 35 bytes long.
    /// </summary>
    /// <param name="iNode">Device node</param>
    /// <param name="oPID">Product ID</param>
    /// <param name="oName">Product information</param>
    /// <returns>LCR result code</returns>
    private LCRResult LCPGetProductInformation(byte iNode, ref byte oPID, ref byte[]? oName)
    {
        // Needs no pending-request check and never sets mRequestCode, because the reply is decoded
        // here in a single exchange. Only a send that succeeds and returns a reply with a zero
        // first byte gives LCPR_OK, with the PID in byte 1 and the name from byte 2 on.
        LCRResult lResult = LCRResult.LCPR_GeneralError;

        // Only node 0 is refused here; the slave address range is checked by the caller,
        // LCP02AreYouThere.
        if (0 == iNode)
        {
            lResult = LCRResult.LCPR_BadNodeAddress;
        }
        else
        {
            byte[] lData = new byte[1];
            lData[0] = (byte)LCRRequest.LCR_GET_PRODINFO;
            if (LCPSendRequest(iNode, mStatus, lData, 1, out byte[]? lOut, out byte lOutLen))
            {
                // At least two bytes are needed to read the success code and the PID.
                if (lOutLen >= 2 && 0 == lOut![0])
                {
                    oPID = lOut[1];
                    if (oName != null)
                    {
                        // Copies no more than the caller's buffer can hold. Example: a reply of 20
                        // bytes into a 10-byte buffer copies 10 of the 18 name bytes.
                        Array.Copy(lOut, 2, oName, 0, Math.Min(lOutLen - 2, oName.Length));
                    }
                    lResult = LCRResult.LCPR_OK;
                }
            }
        }
        return lResult;
    }

    /// <summary>
    /// Executes the LCR_GET_FIELD command.
    /// </summary>
    /// <param name="iNode">Device node</param>
    /// <param name="iFieldNumber">Field number</param>
    /// <param name="iMode">Low-level error mode</param>
    private LCRResult LCP02GetFieldInternal(byte iNode, LCRField iFieldNumber, LCRMode iMode)
    {
        // Sends the request code and field number, once. The reply data goes into mFieldData,
        // which the public LCP02GetField set beforehand.
        LCRResult lResult = LCRResult.LCPR_GeneralError;
        if (mRequestCode != 0)
        {
            lResult = LCRResult.LCP02Ra_QUEUEDREQUEST;
        }
        else if (iNode < LCRConstants.LCR_MIN_SLAVE_ADDR || iNode > LCRConstants.LCR_MAX_SLAVE_ADDR)
        {
            lResult = LCRResult.LCP02Ra_DEVICE;
        }
        else if ((byte)iFieldNumber >= (byte)LCRField.LCR_MAXFIELD)
        {
            // Field numbers from LCR_MAXFIELD upwards are outside the field tables and are refused
            // before anything is sent.
            lResult = LCRResult.LCP02Ra_FIELDNUM;
        }
        else
        {
            byte[] lData = new byte[2];
            lData[0] = (byte)LCRRequest.LCR_GET_FIELD;
            lData[1] = (byte)iFieldNumber;
            if (LCPSendRequest(iNode, mStatus, lData, 2, out byte[]? lOut, out byte lOutLen))
            {
                // Set before decoding so that LCP02CheckRequest can later send a delayed reply to
                // ProcGetField.
                mRequestCode = (byte)LCRRequest.LCR_GET_FIELD;
                if (lOutLen == 1 && lOut![0] != 0)
                {
                    lResult = ProcLowLevelError(iNode, iMode, (LCRResult)lOut[0]);
                }
                else
                {
                    lResult = ProcGetField(lOut!, lOutLen);
                }
            }
        }
        return lResult;
    }

    /// <summary>
    /// Executes the LCR_SET_FIELD command.
    /// </summary>
    /// <param name="iNode">Device node</param>
    /// <param name="iFieldNumber">Field number</param>
    /// <param name="iFieldData">Field data</param>
    /// <param name="iMode">Low-level error mode</param>
    private LCRResult LCP02SetFieldInternal(byte iNode, LCRField iFieldNumber, byte[] iFieldData, LCRMode iMode)
    {
        // Builds the payload as request code, field number, then the field bytes, sized by
        // LCP02FieldSize from the tables loaded in LCP02Open. Text is cut down to its length plus
        // one; numeric types have their bytes reversed in a copy.
        LCRResult lResult;
        if (mRequestCode != 0)
        {
            lResult = LCRResult.LCP02Ra_QUEUEDREQUEST;
        }
        else if (iNode < LCRConstants.LCR_MIN_SLAVE_ADDR || iNode > LCRConstants.LCR_MAX_SLAVE_ADDR)
        {
            lResult = LCRResult.LCP02Ra_DEVICE;
        }
        else if ((byte)iFieldNumber >= (byte)LCRField.LCR_MAXFIELD)
        {
            lResult = LCRResult.LCP02Ra_FIELDNUM;
        }
        else
        {
            lResult = LCRResult.LCPR_OK;
            // Zero for unknown types, in which case only the two header bytes of the payload are
            // sent.
            int lDataLen = LCP02FieldSize((byte)iFieldNumber);

            if (mFieldTypes[(byte)iFieldNumber] == LCRConstants.LCRT_TEXT)
            {
                // One byte more than the text itself. The zero-filled payload array leaves that
                // extra byte as 0 after the copy below.
                int lFieldLen = iFieldData.Length + 1;
                // Example: width 10 gives field size 11. "ABC" gives lFieldLen 4, so 4 bytes are
                // sent (3 text bytes and a 0). A 12-byte text gives lFieldLen 13, which is larger
                // than 11, so it is refused.
                if (lDataLen > lFieldLen)
                {
                    lDataLen = lFieldLen;
                }
                else if (lDataLen < lFieldLen)
                {
                    lResult = LCRResult.LCP02Ra_FIELDDATA;
                }
            }

            if (lResult == LCRResult.LCPR_OK)
            {
                // Together with the two header bytes, the payload is at most 38 bytes.
                if (lDataLen > 36)
                {
                    lResult = LCRResult.LCP02Ra_FIELDDATA;
                }
                else
                {
                    byte[] lData = new byte[lDataLen + 2];
                    lData[0] = (byte)LCRRequest.LCR_SET_FIELD;
                    lData[1] = (byte)iFieldNumber;

                    // Types are folded the same way as in LCP02FieldSize so that the switch below
                    // matches the same groups.
                    byte lFieldType = mFieldTypes[(byte)iFieldNumber];
                    if (lFieldType > 9)
                    {
                        // Rounds down to a multiple of ten, for example 47 becomes 40.
                        lFieldType = (byte)((lFieldType / 10) * 10);
                        // After rounding only 60 and 70 meet this test, so raw types 60 to 79 fall
                        // into the group for 50.
                        if (lFieldType > 50 && lFieldType < 80)
                        {
                            lFieldType = 50;
                        }
                    }

                    switch (lFieldType)
                    {
                        case LCRConstants.LCRT_INTEGER:
                        case LCRConstants.LCRT_LONG:
                        case LCRConstants.LCRT_VOLUME:
                        case LCRConstants.LCRT_FFLOAT:
                        case LCRConstants.LCRT_UFLOAT:
                        case LCRConstants.LCRT_SFLOAT:
                            // Cloned so that reversing the byte order does not change the caller's
                            // array.
                            iFieldData = (byte[])iFieldData.Clone();
                            Array.Reverse(iFieldData);
                            break;
                    }

                    // Copies at most the field size. Example: an 8-byte value reversed for a
                    // 4-byte field sends bytes 7, 6, 5 and 4 of the original. Shorter data leaves
                    // the remaining bytes 0.
                    Array.Copy(iFieldData, 0, lData, 2, Math.Min(lDataLen, iFieldData.Length));

                    // The length fits in a byte because it was limited to 38 above.
                    if (LCPSendRequest(iNode, mStatus, lData, (byte)(lDataLen + 2), out byte[]? lOut, out byte lOutLen))
                    {
                        mRequestCode = (byte)LCRRequest.LCR_SET_FIELD;
                        if (lOutLen == 1 && lOut![0] != 0)
                        {
                            lResult = ProcLowLevelError(iNode, iMode, (LCRResult)lOut[0]);
                        }
                        else
                        {
                            lResult = ProcSetField(lOut!, lOutLen);
                        }
                    }
                    else
                    {
                        // With no valid reply, mRequestCode stays zero, so nothing is left
                        // pending.
                        lResult = LCRResult.LCPR_GeneralError;
                    }
                }
            }
        }

        return lResult;
    }

    /// <summary>
    /// Computes the byte-size of a field based on its type and width.
    /// </summary>
    /// <param name="iFieldNumber">Field number</param>
    private int LCP02FieldSize(byte iFieldNumber)
    {
        // Returns 0 for field numbers beyond the table and for type groups the switch does not
        // know, and callers take 0 as the size.
        int lResult;
        if (iFieldNumber >= (byte)LCRField.LCR_MAXFIELD)
        {
            lResult = 0;
        }
        else
        {
            // Taken from the table LCP02Open filled. Before Open every entry is 0 and maps to
            // whatever group 0 falls into.
            byte lFieldType = mFieldTypes[iFieldNumber];
            if (lFieldType > 9)
            {
                lFieldType = (byte)((lFieldType / 10) * 10);
                if (lFieldType > 50 && lFieldType < 80)
                {
                    lFieldType = 50;
                }
            }

            // Fixed sizes per type group. Example: type 42 rounds to 40, and if that is a listed
            // constant its size applies.
            switch (lFieldType)
            {
                case LCRConstants.LCRT_TEXT:
                    // Width plus one byte. Example: width 20 gives 21.
                    lResult = (mFieldWidths[iFieldNumber] + 1);
                    break;
                case LCRConstants.LCRT_INTEGER:
                    lResult = 2;
                    break;
                case LCRConstants.LCRT_DATE:
                    lResult = 9;
                    break;
                case LCRConstants.LCRT_TIME:
                    lResult = 9;
                    break;
                case LCRConstants.LCRT_LONG:
                    lResult = 4;
                    break;
                case LCRConstants.LCRT_VOLUME:
                    lResult = 4;
                    break;
                case LCRConstants.LCRT_FFLOAT:
                    lResult = 4;
                    break;
                case LCRConstants.LCRT_LIST:
                    lResult = 1;
                    break;
                case LCRConstants.LCRT_UFLOAT:
                    lResult = 4;
                    break;
                case LCRConstants.LCRT_SFLOAT:
                    lResult = 4;
                    break;
                default:
                    lResult = 0;
                    break;
            }
        }
        return lResult;
    }

    /// <summary>
    /// Reads a block of compile-time device parameters.
    /// </summary>
    /// <param name="iNode">Device node</param>
    /// <param name="iFieldParameter">Available LCR field parameters</param>
    /// <param name="oFieldBuffer">Field buffer</param>
    /// <returns>LCR result code</returns>
    private LCRResult LCP02GetFieldParameter(byte iNode, byte iFieldParameter, ref byte[] oFieldBuffer)
    {
        // Reads one parameter table (types or widths) in blocks, asking for block 0, 1, 2 and so
        // on, until LCR_MAXFIELD entries have been gathered or a result other than LCPR_OK comes
        // back. It ignores mRequestCode and always runs in LCRM_WAIT mode.
        LCRResult lResult = LCRResult.LCPR_GeneralError;
        // Block number sent in each request.
        byte lBufferIndex = 0;
        // Copy of mFieldIndex after each directly decoded block, used as the loop's stop test.
        byte lIndex = 0;

        if (iNode < LCRConstants.LCR_MIN_SLAVE_ADDR || iNode > LCRConstants.LCR_MAX_SLAVE_ADDR)
        {
            lResult = LCRResult.LCP02Ra_DEVICE;
        }
        else
        {
            // Every block reply is appended into this array through ProcGetFieldParameter.
            mFieldBuffer = oFieldBuffer;
            mFieldIndex = 0;
            do
            {
                byte[] lData = new byte[3];
                lData[0] = (byte)LCRRequest.LCR_GET_FIELD_PARAM;
                lData[1] = iFieldParameter;
                // Example: if each reply carries 12 bytes, block 0 fills entries 0 to 9, block 1
                // fills 10 to 19, and so on until mFieldIndex reaches LCR_MAXFIELD.
                lData[2] = lBufferIndex;
                if (LCPSendRequest(iNode, mStatus, lData, 3, out byte[]? lOut, out byte lOutLen))
                {
                    mRequestCode = (byte)LCRRequest.LCR_GET_FIELD_PARAM;
                    if (lOutLen == 1 && lOut![0] != 0)
                    {
                        // A queued answer is waited for here, and LCP02CheckRequest passes the
                        // block to ProcGetFieldParameter. lIndex is not refreshed on this path, so
                        // the stop test uses its previous value until the next direct reply.
                        lResult = ProcLowLevelError(iNode, LCRMode.LCRM_WAIT, (LCRResult)lOut[0]);
                    }
                    else
                    {
                        lResult = ProcGetFieldParameter(lOut!, lOutLen);
                        // Each decoded block adds its bytes to mFieldIndex, which moves the loop
                        // towards LCR_MAXFIELD.
                        lIndex = mFieldIndex;
                    }
                    // Only a reply that arrives advances the block. A failed send ends the read.
                    lBufferIndex++;
                }
                else
                {
                    lResult = LCRResult.LCPR_GeneralError;
                }
            } while ((lResult == LCRResult.LCPR_OK) && (lIndex < (byte)LCRField.LCR_MAXFIELD));
        }
        return lResult;
    }

    /// <summary>
    /// Executes the LCR_GET_SECURITY command.
    /// </summary>
    /// <param name="iNode">Device node</param>
    /// <param name="iMode">Low-level error mode</param>
    private LCRResult LCP02GetSecurityLevelInternal(byte iNode, LCRMode iMode)
    {
        // Sends LCR_GET_SECURITY once after the usual checks. The reply is decoded into
        // mSecurityLevel, which the public LCP02GetSecurityLevel set beforehand.
        LCRResult lResult = LCRResult.LCPR_GeneralError;
        byte[] lData = new byte[1];
        lData[0] = (byte)LCRRequest.LCR_GET_SECURITY;
        byte lOutputLength;
        byte[] lOutput;

        if (mRequestCode != 0)
        {
            lResult = LCRResult.LCP02Ra_QUEUEDREQUEST;
        }
        else if (iNode < LCRConstants.LCR_MIN_SLAVE_ADDR || iNode > LCRConstants.LCR_MAX_SLAVE_ADDR)
        {
            lResult = LCRResult.LCP02Ra_DEVICE;
        }
        else if (LCPSendRequest(iNode, mStatus, lData, 1, out lOutput, out lOutputLength))
        {
            // Set before decoding so that a late reply from LCP02CheckRequest reaches
            // ProcGetSecurityLevel.
            mRequestCode = (byte)LCRRequest.LCR_GET_SECURITY;
            if (lOutputLength == 1 && lOutput[0] != 0)
            {
                lResult = ProcLowLevelError(iNode, iMode, (LCRResult)lOutput[0]);
            }
            else
            {
                lResult = ProcGetSecurityLevel(lOutput, lOutputLength);
            }
        }
        return lResult;
    }

    /// <summary>
    /// Executes the LCR_GET_DELIVERY_STATUS command.
    /// </summary>
    /// <param name="iNode">Device node</param>
    /// <param name="iMode">Low-level error mode</param>
    private LCRResult LCP02GetDeliveryStatusInternal(byte iNode, LCRMode iMode)
    {
        // Sends LCR_GET_DELIVERY_STATUS once. A queued answer is handled by ProcLowLevelError
        // according to iMode; the public caller passes LCRM_WAIT.
        LCRResult lResult = LCRResult.LCPR_GeneralError;
        byte[] lData = [(byte)LCRRequest.LCR_GET_DELIVERY_STATUS];
        byte lOutputLength;
        byte[] lOutput;

        if (mRequestCode != 0)
        {
            lResult = LCRResult.LCP02Ra_QUEUEDREQUEST;
        }
        else if (iNode < LCRConstants.LCR_MIN_SLAVE_ADDR || iNode > LCRConstants.LCR_MAX_SLAVE_ADDR)
        {
            lResult = LCRResult.LCP02Ra_DEVICE;
        }
        else
        {
            if (LCPSendRequest(iNode, mStatus, lData, 1, out lOutput, out lOutputLength))
            {
                // Set before decoding so that a late reply from LCP02CheckRequest reaches
                // ProcGetDeliveryStatus.
                mRequestCode = (byte)LCRRequest.LCR_GET_DELIVERY_STATUS;
                if (lOutputLength == 1 && lOutput[0] != 0)
                {
                    lResult = ProcLowLevelError(iNode, iMode, (LCRResult)lOutput[0]);
                }
                else
                {
                    lResult = ProcGetDeliveryStatus(lOutput, lOutputLength);
                }
            }
        }
        return lResult;
    }

    /// <summary>
    /// Sends a request message and waits for a response
    /// </summary>
    /// <param name="iNode">Device node</param>
    /// <param name="iStatus">Current status</param>
    /// <param name="iSendData">Data to be sent</param>
    /// <param name="iSendDataLen">Lenght of the data</param>
    /// <param name="oReceiveData">Data to be received</param>
    /// <param name="oReceiveDataLen">Lenght of the data</param>
    /// <returns>True if sending was successful</returns>
    private bool LCPSendRequest(byte iNode, byte iStatus, byte[] iSendData, byte iSendDataLen, out byte[]? oReceiveData, out byte oReceiveDataLen)
    {
        // Returns true only when a whole frame came back, its header bytes are TILDEs and both CRC
        // bytes match. The unescaped payload is then returned with its length. On false, the out
        // values stay null and 0.
        bool rResult = false;
        oReceiveData = null;
        oReceiveDataLen = 0;

        // The frame already carries escape bytes and the CRC, so it is written as it is.
        MemoryStream lSendMessage = LCPBuildMessage(iNode, iStatus, iSendData, iSendDataLen);
        LCPSendMessage(lSendMessage);
        // Blocks reading bytes until one complete frame has arrived, or returns null when
        // LCPReceiveCharacter reports -1.
        Stream? lReceiveMessage = LCPGetMessage();

        if (lReceiveMessage != null)
        {
            // Computed over the received bytes with the trailing CRC trimmed off, so it can be
            // compared with the CRC that ValidateMessage extracts.
            ushort lCRCCalculated = LCPCalculateCRC(lReceiveMessage, true);
            // The low byte of the CRC comes first in the frame and the high byte second, the same
            // order LCPBuildMessage writes them.
            if (ValidateMessage(lReceiveMessage, out oReceiveData, out byte lCRCLow, out byte lCRCHigh) && ((byte)(lCRCCalculated & 0xFF) == lCRCLow) && ((byte)((lCRCCalculated >> 8) & 0xFF) == lCRCHigh))
            {
                // The length comes from the one-byte length field, so the cast cannot lose a
                // value.
                oReceiveDataLen = (byte)oReceiveData!.Length;
                rResult = true;
            }
        }
        return rResult;
    }

    /// <summary>
    /// Gets a response message
    /// </summary>
    /// <returns>Message received</returns>
    private Stream? LCPGetMessage()
    {
        // Collects raw bytes, escapes included, until the expected frame size is reached. It waits
        // for two TILDE bytes, reads the length byte to learn the payload size, and counts every
        // escape byte as one extra byte to read. An unescaped TILDE in the body starts a new
        // frame.
        MemoryStream rResponse = new();
        int lState = 0;
        bool lPrecededByEsc = false;
        // Index of the length byte in the raw stream: two TILDEs, then destination, source and
        // status. Each escape byte in front of it moves it back by one.
        int lLengthPosition = 5;
        // Two TILDEs, destination, source, status, length and two CRC bytes, with no payload and
        // no escapes.
        int lMessageSize = 8;

        // Example: payload length 2 with no escapes. The size becomes 8 + 2 = 10 when the length
        // byte at index 5 is read, and the loop stops after 10 bytes.
        while (lState < lMessageSize)
        {
            int lReceive = LCPReceiveCharacter();
            // Nothing more could be read, so no partial frame is returned.
            if (lReceive == -1)
            {
                return null;
            }
            byte lByte = (byte)lReceive;
            // Header phase: anything other than TILDE throws away what was gathered and starts
            // waiting for the header again.
            if (lState < 2)
            {
                if (lByte != LCRConstants.TILDE)
                {
                    rResponse = new();
                    lState = 0;
                }
                else
                {
                    rResponse.WriteByte(lByte);
                    lState++;
                }
            }
            else if (lByte == LCRConstants.TILDE && !lPrecededByEsc)
            {
                // An unescaped TILDE after the header cannot be data. If the body has started, it
                // becomes the first header byte of a new frame. A TILDE right after the two header
                // TILDEs (lState 2) is dropped.
                if (lState > 2)
                {
                    // State 1 means one header TILDE is already stored, so only one more is
                    // needed.
                    rResponse = new();
                    rResponse.WriteByte(lByte);
                    lState = 1;
                    lMessageSize = 8;
                    lLengthPosition = 5;
                }
            }
            else
            {
                rResponse.WriteByte(lByte);
                // Set only by an ESC that is not itself escaped, so ESC ESC counts as one escape
                // followed by a data byte.
                lPrecededByEsc = lByte == LCRConstants.ESC && !lPrecededByEsc;
                if (lPrecededByEsc)
                {
                    // The escape byte is stored but does not count towards the frame, so one more
                    // byte must be read.
                    lMessageSize++;
                    // An escape at or before the length byte moves the length byte back by one
                    // place.
                    if (lState <= lLengthPosition)
                    {
                        lLengthPosition++;
                    }
                }
                else if (lState == lLengthPosition)
                {
                    // The length byte, read only when it is not an escape prefix, adds the payload
                    // size to the number of bytes expected.
                    lMessageSize += lByte;
                }
                lState++;
            }
        }
        return rResponse;
    }

    /// <summary>
    /// Validates the message in parameter by extracting the data and the CRC
    /// </summary>
    /// <param name="iMessage">Message must be validated</param>
    /// <param name="oReceiveData">Data of the message</param>
    /// <param name="oCRCLow">Low byte of the CRC</param>
    /// <param name="oCRCHigh">High byte of the CRC</param>
    /// <returns>True if operation was successful</returns>
    private bool ValidateMessage(Stream iMessage, out byte[]? oReceiveData, out byte oCRCLow, out byte oCRCHigh)
    {
        // Walks the raw frame a second time, dropping escape bytes, and copies the payload and CRC
        // bytes out. It returns false only when either of the first two kept bytes is not a TILDE;
        // the node and status bytes are not checked.
        bool lResult = true;
        oReceiveData = null;
        int lByteReceived;
        bool lPrecededByEsc = false;
        MessageState lState = MessageState.Header1;
        int lLen = 0;
        int lIndex = 0;
        oCRCLow = 0;
        oCRCHigh = 0;

        // LCPCalculateCRC has moved the stream position, so parsing starts again from the first
        // byte.
        iMessage.Seek(0, SeekOrigin.Begin);

        while ((lByteReceived = iMessage.ReadByte()) >= 0 && lResult)
        {
            // An unescaped ESC is skipped, and the byte after it is handled by the switch whatever
            // its value.
            lPrecededByEsc = (lByteReceived == LCRConstants.ESC) && !lPrecededByEsc;
            if (!lPrecededByEsc)
            {
                switch (lState)
                {
                    case MessageState.Header1:
                        if (lByteReceived == LCRConstants.TILDE)
                        {
                            lState = MessageState.Header2;
                        }
                        else
                        {
                            lResult = false;
                        }
                        break;

                    case MessageState.Header2:
                        if (lByteReceived == LCRConstants.TILDE)
                        {
                            lState = MessageState.To;
                        }
                        else
                        {
                            lResult = false;
                        }
                        break;

                    case MessageState.To:
                        lState = MessageState.From;
                        break;

                    case MessageState.From:
                        lState = MessageState.Status;
                        break;

                    case MessageState.Status:
                        lState = MessageState.Length;
                        break;

                    case MessageState.Length:
                        // The payload array is sized exactly from this byte, which keeps the Data
                        // state within bounds.
                        lLen = lByteReceived;
                        oReceiveData = new byte[lLen];
                        // A zero length goes straight to the CRC bytes and leaves an empty payload
                        // array.
                        lState = (lByteReceived == 0) ? MessageState.CRCLow : MessageState.Data;
                        break;

                    case MessageState.Data:
                        // Unescaped data bytes are stored in order until lLen of them have been
                        // read.
                        oReceiveData![lIndex] = (byte)lByteReceived;
                        lIndex++;
                        if (lIndex == lLen)
                        {
                            lState = MessageState.CRCLow;
                        }
                        break;

                    case MessageState.CRCLow:
                        oCRCLow = (byte)lByteReceived;
                        lState = MessageState.CRCHigh;
                        break;

                    case MessageState.CRCHigh:
                        // Last state of the frame. LCPGetMessage stops reading at the computed
                        // size, so no bytes follow.
                        oCRCHigh = (byte)lByteReceived;
                        break;
                }
            }
        }
        return lResult;
    }

    /// <summary>
    /// Receives one character
    /// </summary>
    private int LCPReceiveCharacter() => mDevice!.BaseStream.ReadByte();

    /// <summary>
    /// Sends a message
    /// </summary>
    /// <param name="iMsg">Message to be sent</param>
    private void LCPSendMessage(MemoryStream iMsg)
    {
        // Writes the whole frame in one call, then sleeps, so every request takes at least
        // SendMessageWaitDelay before the reply is read.
        mDevice!.Write(iMsg.ToArray(), 0, (int)iMsg.Length);
        if (SendMessageWaitDelay > 0)
        {
            System.Threading.Thread.Sleep(SendMessageWaitDelay);
        }
    }

    /// <summary>
    /// Builds a message to be sent
    /// </summary>
    /// <param name="iNode">Device node</param>
    /// <param name="iStatus">Current status</param>
    /// <param name="iData">Data to be sent</param>
    /// <param name="iDataLen">The lenght of the data to be sent</param>
    private MemoryStream LCPBuildMessage(byte iNode, byte iStatus, byte[] iData, byte iDataLen)
    {
        // Writes both header TILDEs unescaped and everything after them through LCPAppendByte. The
        // CRC is taken over the stream as built so far, escape bytes included, and is appended low
        // byte first.
        MemoryStream rSend = new();
        ushort lCRC;

        // The only unescaped TILDEs in the frame. LCPGetMessage uses them to find where a frame
        // starts.
        rSend.WriteByte(LCRConstants.TILDE);
        rSend.WriteByte(LCRConstants.TILDE);
        // Destination node, then HostNode as the source, then the status byte and payload length.
        LCPAppendByte(iNode, rSend);
        LCPAppendByte(HostNode, rSend);
        LCPAppendByte(iStatus, rSend);
        LCPAppendByte(iDataLen, rSend);

        for (int i = 0; i < iDataLen; i++)
        {
            LCPAppendByte(iData[i], rSend);
        }
        // Calculated before the CRC bytes are appended, so it covers the header bytes after the
        // TILDEs and the payload.
        lCRC = LCPCalculateCRC(rSend);
        LCPAppendByte((byte)(lCRC & 0xFF), rSend);
        LCPAppendByte((byte)((lCRC >> 8) & 0xFF), rSend);
        return rSend;
    }

    /// <summary>
    /// Append a byte to the message
    /// </summary>
    /// <param name="iByte">Byte to be appended</param>
    /// <param name="iStream">Message stream</param>
    private void LCPAppendByte(byte iByte, Stream iStream)
    {
        // Both marker bytes are preceded by ESC so that a receiver never reads them as a frame
        // start or an escape. Example: a data byte equal to ESC goes out as ESC ESC.
        if ((iByte == LCRConstants.ESC) || (iByte == LCRConstants.TILDE))
        {
            iStream.WriteByte(LCRConstants.ESC);
        }
        iStream.WriteByte(iByte);
    }

    /// <summary>
    /// Calculates the CRC for the message stream
    /// </summary>
    /// <param name="iStream">Message stream</param>
    /// <param name="iWithCRC">True if CRC is included in the stream</param>
    /// <returns>The calculated CRC</returns>
    private ushort LCPCalculateCRC(Stream iStream, bool iWithCRC = false)
    {
        // Shifts each byte from index 2 onwards, most significant bit first, through a 16-bit
        // register that starts at 0x7E7E, XORing with polynomial 0x1021 whenever a bit leaves the
        // top. Escape bytes in the stream are included.
        ushort lResult = 0x7E7E;
        byte lInputByte;
        // Only traced. With two bytes or fewer, the loop below does not run and the start value is
        // returned.
        if (iStream.Length <= 2)
        {
            LCRTrace.WriteLine("LCPCalculateCRC: Message length has to be greater than 2");
        }
        long lInputLen = iStream.Length;
        bool lCRC31;

        // Drops the trailing CRC from the range. Each of the last two kept bytes that equals ESC
        // or TILDE also drops the escape byte written before it.
        if (iWithCRC)
        {
            for (int lOffset = -3, i = -1; i > lOffset; i--)
            {
                iStream.Seek((long)i, SeekOrigin.End);
                int lTempInt = iStream.ReadByte();
                // Example: a stream ending in ESC, 0x7E, 0x12. i = -1 reads 0x12 and trims 1. i =
                // -2 reads 0x7E and trims 2 more, and the loop limit moves to -4. After that i is
                // -4 and the loop ends, with 3 bytes trimmed.
                if ((lTempInt == LCRConstants.ESC) || (lTempInt == LCRConstants.TILDE))
                {
                    lOffset--;
                    i--;
                    lInputLen--;
                }
                lInputLen--;
            }
        }

        // Starts at 2 so that the two header TILDEs are left out on both the sending and receiving
        // side.
        for (int i = 2; i < lInputLen; i++)
        {
            iStream.Seek((long)i, SeekOrigin.Begin);
            lInputByte = (byte)iStream.ReadByte();
            for (int lBit = 8 - 1; lBit >= 0; lBit--)
            {
                lCRC31 = (lResult & 0x8000) != 0;
                lResult <<= 1;
                lResult |= (ushort)((lInputByte >> lBit) & 1);
                if (lCRC31)
                {
                    // Applied after the shift whenever the bit shifted out of the top was set.
                    lResult ^= 0x1021;
                }
            }
        }
        return lResult;
    }

    /// <summary>
    /// Processes the get delivery status message
    /// </summary>
    /// <param name="iData">Data to be processed</param>
    /// <param name="iLen">Lenght of the data</param>
    /// <returns>LCR result</returns>
    private LCRResult ProcGetDeliveryStatus(byte[] iData, byte iLen)
    {
        LCRResult lResult;
        // The payload must be exactly 6 bytes: return code, device status and two 2-byte values.
        if (iLen != 6)
        {
            LCRTrace.WriteLineIf(LCRTrace.Error, "Get delivery status fail. Wrong response size.");
            lResult = LCRResult.LCP02Ra_MSGSIZE;
        }
        else
        {
            byte lReturnCode = iData[0];
            lResult = (LCRResult)lReturnCode;
            if (lReturnCode == 0)
            {
                // Only a zero return code updates the device status and mLCRStatus. Other codes
                // leave the previous values in place.
                mDeviceStatus = iData[1];
                mLCRStatus.DeliveryStatus = LCRHelper.ArrayToShort(iData, 2, 2);
                mLCRStatus.DeliveryCode = LCRHelper.ArrayToShort(iData, 4, 2);
            }
        }
        mRequestCode = 0;
        return lResult;
    }

    /// <summary>
    /// Processes the get security level message
    /// </summary>
    /// <param name="iData">Data to be processed</param>
    /// <param name="iLen">Lenght of the data</param>
    /// <returns>LCR result</returns>
    private LCRResult ProcGetSecurityLevel(byte[] iData, byte iLen)
    {
        LCRResult lResult;
        // The payload must be exactly 3 bytes. Byte 1 is not used.
        if (iLen != 3)
        {
            LCRTrace.WriteLineIf(LCRTrace.Error, "Get security level fail. Wrong response size.");
            lResult = LCRResult.LCP02Ra_MSGSIZE;
        }
        else
        {
            byte lReturnCode = iData[0];
            lResult = (LCRResult)lReturnCode;
            if (lReturnCode == 0)
            {
                // iLen is 3 here, so only the byte at index 2 is copied, into element 0 of the
                // caller's array.
                Array.Copy(iData, 2, mSecurityLevel!, 0, iLen - 2);
                // Reverses the whole caller array, so with a 2-byte array the copied byte ends up
                // in the last position.
                Array.Reverse(mSecurityLevel!);
            }
        }
        mRequestCode = 0;
        return lResult;
    }

    /// <summary>
    /// Processes the get field message
    /// </summary>
    /// <param name="iData">Data to be processed</param>
    /// <param name="iLen">Lenght of the data</param>
    /// <returns>LCR result</returns>
    private LCRResult ProcGetField(byte[] iData, byte iLen)
    {
        LCRResult lResult;
        // An empty payload cannot even carry a return code.
        if (iLen == 0)
        {
            LCRTrace.WriteLineIf(LCRTrace.Error, "Get field fail. Wrong response size.");
            lResult = LCRResult.LCP02Ra_MSGSIZE;
        }
        else
        {
            byte lReturnCode = iData[0];
            lResult = (LCRResult)lReturnCode;
            if (lReturnCode == 0)
            {
                // Needs the return code and device status bytes, and no more field bytes than the
                // caller's array holds. Example: a 6-byte reply needs room for 4.
                if (iLen < 2 || iLen - 2 > mFieldData!.Length)
                {
                    LCRTrace.WriteLineIf(LCRTrace.Error, "Get field fail. Wrong response size.");
                    lResult = LCRResult.LCP02Ra_MSGSIZE;
                }
                else
                {
                    mDeviceStatus = iData[1];
                    // Field bytes are copied in wire order, without the byte reversal that
                    // LCP02SetFieldInternal applies to numeric types.
                    Array.Copy(iData, 2, mFieldData, 0, iLen - 2);
                }
            }
        }
        // Cleared on every path, size errors included, so one bad reply does not block the next
        // request.
        mRequestCode = 0;
        return lResult;
    }

    /// <summary>
    /// Processes the issue command message
    /// </summary>
    /// <param name="iData">Data to be processed</param>
    /// <param name="iLen">Lenght of the data</param>
    /// <returns>LCR result</returns>
    private LCRResult ProcIssueCommand(byte[] iData, byte iLen)
    {
        LCRResult lResult;
        // The payload must be exactly 2 bytes. Only the first byte is returned.
        if (iLen != 2)
        {
            LCRTrace.WriteLineIf(LCRTrace.Error, "Issue command fail. Wrong response size.");
            lResult = LCRResult.LCP02Ra_MSGSIZE;
        }
        else
        {
            lResult = (LCRResult)iData[0];
        }
        mRequestCode = 0;
        return lResult;
    }

    /// <summary>
    /// Processes the get status message
    /// </summary>
    /// <param name="iData">Data to be processed</param>
    /// <param name="iLen">Lenght of the data</param>
    /// <returns>LCR result</returns>
    private LCRResult ProcGetStatus(byte[] iData, byte iLen)
    {
        LCRResult lResult;
        // The payload must be exactly 7 bytes: return code, device status, printer status and two
        // 2-byte values.
        if (iLen != 7)
        {
            lResult = LCRResult.LCP02Ra_MSGSIZE;
            LCRTrace.WriteLineIf(LCRTrace.Error, "Get status fail. Wrong response size.");
        }
        else
        {
            byte lReturnCode = iData[0];
            lResult = (LCRResult)lReturnCode;
            if (lReturnCode == 0)
            {
                // Only a zero return code updates the fields. Otherwise mLCRStatus keeps its
                // previous values.
                mDeviceStatus = iData[1];
                mLCRStatus.PrinterStatus = iData[2];
                mLCRStatus.DeliveryStatus = LCRHelper.ArrayToShort(iData, 3, 2);
                mLCRStatus.DeliveryCode = LCRHelper.ArrayToShort(iData, 5, 2);
            }
        }
        mRequestCode = 0;
        return lResult;
    }

    /// <summary>
    /// Processes the print message
    /// </summary>
    /// <param name="iData">Data to be processed</param>
    /// <param name="iLen">Lenght of the data</param>
    /// <returns>LCR result</returns>
    private LCRResult ProcPrint(byte[] iData, byte iLen)
    {
        LCRResult lResult;
        // The payload must be exactly 2 bytes. Only the first byte is returned.
        if (iLen != 2)
        {
            LCRTrace.WriteLineIf(LCRTrace.Error, "Print text fail. Wrong response size.");
            lResult = LCRResult.LCP02Ra_MSGSIZE;
        }
        else
        {
            lResult = (LCRResult)iData[0];
        }
        mRequestCode = 0;
        return lResult;
    }

    /// <summary>
    /// Processes the set field message
    /// </summary>
    /// <param name="iData">Data to be processed</param>
    /// <param name="iLen">Lenght of the data</param>
    /// <returns>LCR result</returns>
    private LCRResult ProcSetField(byte[] iData, byte iLen)
    {
        LCRResult lResult;
        // The payload must be exactly 2 bytes. The second byte becomes mDeviceStatus when the
        // return code is zero.
        if (iLen != 2)
        {
            LCRTrace.WriteLineIf(LCRTrace.Error, "Set field fail. Wrong response size.");
            lResult = LCRResult.LCP02Ra_MSGSIZE;
        }
        else
        {
            byte lReturnCode = iData[0];
            lResult = (LCRResult)lReturnCode;
            if (lReturnCode == 0)
            {
                mDeviceStatus = iData[1];
            }
        }
        mRequestCode = 0;
        return lResult;
    }

    /// <summary>
    /// Processes the get field parameter message
    /// </summary>
    /// <param name="iData">Data to be processed</param>
    /// <param name="iLen">Lenght of the data</param>
    /// <returns>LCR result</returns>
    private LCRResult ProcGetFieldParameter(byte[] iData, byte iLen)
    {
        LCRResult lResult;
        // Needs at least one table byte after the return code and the byte at index 1.
        if (iLen <= 2)
        {
            LCRTrace.WriteLineIf(LCRTrace.Error, "Get field parameter fail. Wrong response size.");
            lResult = LCRResult.LCP02Ra_MSGSIZE;
        }
        else
        {
            byte lReturnCode = iData[0];
            lResult = (LCRResult)lReturnCode;
            if (lReturnCode == 0)
            {
                // Refuses a block that would run past the end of the target table. The entries
                // already gathered are kept.
                if (mFieldIndex + (iLen - 2) > mFieldBuffer!.Length)
                {
                    LCRTrace.WriteLineIf(LCRTrace.Error, "Get field parameter fail. Wrong response size.");
                    lResult = LCRResult.LCP02Ra_MSGSIZE;
                }
                else
                {
                    // Appends at the current position and moves it forward. Example: mFieldIndex
                    // 10 with iLen 12 writes entries 10 to 19 and leaves mFieldIndex at 20.
                    Array.Copy(iData, 2, mFieldBuffer, mFieldIndex, iLen - 2);
                    mFieldIndex += (byte)(iLen - 2);
                }
            }
        }
        mRequestCode = 0;
        return lResult;
    }

    /// <summary>
    /// Processes the activate pump and print message
    /// </summary>
    /// <param name="iData">Data to be processed</param>
    /// <param name="iLen">Lenght of the data</param>
    /// <returns>LCR result</returns>
    private LCRResult ProcActivatePumpAndPrint(byte[] iData, byte iLen)
    {
        LCRResult lResult;
        // Only a single-byte reply is accepted. That byte becomes the result.
        if (iLen != 1)
        {
            LCRTrace.WriteLineIf(LCRTrace.Error, "Activate Pump & Print fail. Wrong response size.");
            lResult = LCRResult.LCP02Ra_MSGSIZE;
        }
        else
        {
            lResult = (LCRResult)iData[0];
        }
        mRequestCode = 0;
        return lResult;
    }

    /// <summary>
    /// Processes the low level errors
    /// </summary>
    /// <param name="iNode">Node</param>
    /// <param name="iMode">Work mode</param>
    /// <param name="iReturnCode">Return code</param>
    private LCRResult ProcLowLevelError(byte iNode, LCRMode iMode, LCRResult iReturnCode)
    {
        // Decides what happens when the device answers with a bare code. ABORT cancels a queued
        // request, WAIT polls LCP02CheckRequest until the code is no longer REQUESTQUEUED, and
        // NO_WAIT returns the code unchanged.
        if ((iReturnCode == LCRResult.LCP02Rd_REQUESTQUEUED) && (iMode == LCRMode.LCRM_ABORT))
        {
            iReturnCode = LCP02AbortRequest(iNode);
        }
        else if (iMode == LCRMode.LCRM_WAIT)
        {
            // Each poll can run the Proc handler for the pending request, which clears
            // mRequestCode when the real reply arrives.
            while (iReturnCode == LCRResult.LCP02Rd_REQUESTQUEUED)
            {
                iReturnCode = LCP02CheckRequest(iNode);
            }
        }

        // A request stays pending only while the answer is still REQUESTQUEUED, which is how a
        // later LCP02CheckRequest knows what to finish.
        if (iReturnCode != LCRResult.LCP02Rd_REQUESTQUEUED)
        {
            mRequestCode = 0;
        }
        return iReturnCode;
    }

    /// <summary>
    /// Waits for a queued request
    /// </summary>
    /// <param name="iNode">Node</param>
    /// <returns>LCR result</returns>
    private LCRResult WaitForQueuedRequest(byte iNode)
    {
        // Polls LCP02CheckRequest until the answer is no longer REQUESTQUEUED. A single
        // LCPR_NoResponse is retried once, as in the public calls. It stops with NOREQUESTQUEUED
        // when nothing is pending.
        LCRResult lResult;
        byte lBufferFullRetry = 0;
        do
        {
            // May run the Proc handler for the pending request, which fills the caller arrays or
            // mLCRStatus and clears mRequestCode.
            lResult = LCP02CheckRequest(iNode);
            if (lResult == LCRResult.LCPR_NoResponse)
            {
                lBufferFullRetry++;
                if (lBufferFullRetry < 2)
                {
                    lResult = LCRResult.LCPR_BufferOverflow;
                }
            }
            else
            {
                lBufferFullRetry = 0;
            }
        } while (lResult == LCRResult.LCP02Rd_REQUESTQUEUED || lResult == LCRResult.LCPR_BufferOverflow);

        return lResult;
    }
}
