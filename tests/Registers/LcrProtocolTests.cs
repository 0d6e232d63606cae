/*
 * Drives LCRProtocol against an in-memory LcrMeterRegister at node 1. Each test gets a new meter
 * and protocol, and the constructor opens the connection, which reads the meter's field tables.
 * Get, Set and Command wrap field reads, field writes and no-wait commands. The meter's knobs
 * (QueuedPolls, CorruptReplies, RemainingAnswers, SecurityLevel) shape its replies. LastRequest
 * and Printed show what the host sent, so tests can check framing, local refusals and tickets.
 */
using System.Buffers.Binary;
using System.Text;
using DortaRia.Mobile.Registers.Shared.IO.Registers.LCR;
using LcrMeter;
using Xunit;

namespace DortaRia.Tests.Registers;

/// <summary>
/// The LCR protocol (021) against the meter register stand-in (stubs/LcrMeter) on node 1.
/// </summary>
public class LcrProtocolTests
{
    private const byte Node = 1;
    private readonly LcrMeterRegister mMeter = new(Node);
    /// <summary>
    /// A SendMessageWaitDelay of 0 lets each call go straight through to the meter.
    /// </summary>
    private readonly LCRProtocol mLcr = new() { SendMessageWaitDelay = 0 };

    /// <summary>
    /// Runs before every test; set requests are checked against the tables read here.
    /// </summary>
    public LcrProtocolTests() => mLcr.LCP02Open(mMeter, Node);

    private byte[] Get(byte field, int size = 4)
    {
        // The default size of 4 fits the numeric volume fields; text fields pass a larger size.
        byte[] data = new byte[size];
        // The OK result is asserted here so callers get the data directly.
        Assert.Equal(LCRResult.LCPR_OK, mLcr.LCP02GetField(Node, (LCRField)field, ref data, out _));
        return data;
    }

    /// <summary>
    /// Returns the result instead of asserting it, because tests check rejections too.
    /// </summary>
    private LCRResult Set(byte field, byte[] data) => mLcr.LCP02SetField(Node, (LCRField)field, data, out _);

    private LCRResult Command(LCRCommand command) => mLcr.LCP02IssueCommand(Node, command, LCRMode.LCRM_NO_WAIT);

    /// <summary>
    /// GrossVolume comes back big-endian, so it is read with ReadInt32BigEndian.
    /// </summary>
    private int Gross() => BinaryPrimitives.ReadInt32BigEndian(Get(LcrMeterRegister.GrossVolume));

    // --- jobs ---

    [Fact]
    public void Request_is_framed_with_escapes_and_a_checksum_the_meter_accepts()
    {
        // The queued command is aborted with request byte 0x7E, which goes out escaped.
        mMeter.QueuedPolls = 3;
        // With three queued polls pending, LCRM_ABORT gives up on the request.
        Assert.Equal(LCRResult.LCP02Rd_REQUESTABORTED, mLcr.LCP02IssueCommand(Node, LCRCommand.LCRC_RUN, LCRMode.LCRM_ABORT));
        // Only the first eight bytes are fixed, so the rest of the frame is checked by length
        // alone.
        Assert.Equal(new byte[] { 0x7E, 0x7E, Node, 0xFF, 0x02, 0x01, 0x1B, 0x7E }, mMeter.LastRequest[..8]);
        Assert.InRange(mMeter.LastRequest.Length, 10, 12);
    }

    [Fact]
    public void Open_reads_the_field_tables_that_size_set_requests()
    {
        // A reference taken before the call; if LastRequest is the same object afterwards, nothing
        // was sent.
        byte[] before = mMeter.LastRequest;
        // A 17-byte name is too long for the field per the tables, so the host refuses it without
        // sending.
        Assert.Equal(LCRResult.LCP02Ra_FIELDDATA, Set(LcrMeterRegister.ProductName, new byte[17]));
        Assert.Same(before, mMeter.LastRequest);
        // The volume type makes the host send the little-endian value big-endian.
        Assert.Equal(LCRResult.LCPR_OK, Set(LcrMeterRegister.GrossPreset, BitConverter.GetBytes(1234)));
        // 1234 is written as little-endian bytes and reads back as the big-endian value 1234.
        Assert.Equal(1234, BinaryPrimitives.ReadInt32BigEndian(Get(LcrMeterRegister.GrossPreset)));
    }

    [Fact]
    public void Text_field_is_written_and_read_back()
    {
        Assert.Equal(LCRResult.LCPR_OK, Set(LcrMeterRegister.ProductName, Encoding.ASCII.GetBytes("DIESEL")));
        // The field is read at 17 bytes, so the zero padding after "DIESEL" is trimmed.
        Assert.Equal("DIESEL", Encoding.ASCII.GetString(Get(LcrMeterRegister.ProductName, 17)).TrimEnd('\0'));
    }

    [Fact]
    public void Status_reports_a_running_delivery()
    {
        Assert.Equal(LCRResult.LCPR_OK, Command(LCRCommand.LCRC_RUN));
        Assert.Equal(LCRResult.LCPR_OK, mLcr.LCP02GetStatus(Node, out LCRStatus status, out byte device));
        Assert.Equal(LCRConstants.LCRSc_DELIVERY_ACTIVE | LCRConstants.LCRSc_FLOW_ACTIVE, status.DeliveryStatus);
        // The device byte is masked to its state bits before comparing.
        Assert.Equal(LCRConstants.LCRSm_STATE_RUN, device & LCRConstants.LCRSm_STATE);
        Assert.Equal(0, status.PrinterStatus);
    }

    [Fact]
    public void Delivery_runs_to_its_preset_and_prints_a_ticket()
    {
        Set(LcrMeterRegister.ProductName, Encoding.ASCII.GetBytes("DIESEL"));
        Set(LcrMeterRegister.GrossPreset, BitConverter.GetBytes(500));
        Assert.Equal(LCRResult.LCPR_OK, Command(LCRCommand.LCRC_RUN));
        LCRStatus status = default;
        // Polls at most 100 times until the gross preset stop flag is set; status starts at its
        // default, so the first read always happens.
        for (int i = 0; i < 100 && (status.DeliveryStatus & LCRConstants.LCRSc_GROSS_PRESET_STOP) == 0; i++)
        {
            Assert.Equal(LCRResult.LCPR_OK, mLcr.LCP02GetDeliveryStatus(Node, out status, out _));
        }
        Assert.Equal(LCRConstants.LCRSd_PRESET_STOP, status.DeliveryCode);
        // The preset of 500 counts at tenths is 50.0.
        Assert.Equal(50.0, LCRHelper.CalculateDecimalValue(Gross(), DecimalPlace.LCRL_TENTHS));
        // The delivery must be ended before the ticket can be printed.
        Assert.Equal(LCRResult.LCPR_OK, Command(LCRCommand.LCRC_END_DELIVERY));
        Assert.Equal(LCRResult.LCPR_OK, Command(LCRCommand.LCRC_PRINT));
        Assert.Equal("Sale 1 Gross 50 Net 50 DIESEL", mMeter.Printed.Single());
    }

    [Fact]
    public void Stop_pauses_the_flow_and_run_resumes_it()
    {
        Command(LCRCommand.LCRC_RUN);
        Assert.Equal(LCRResult.LCPR_OK, Command(LCRCommand.LCRC_STOP));
        // Two reads in a row give the same value while stopped; after RUN, gross has grown past
        // the paused value.
        int paused = Gross();
        Assert.Equal(paused, Gross());
        Command(LCRCommand.LCRC_RUN);
        Assert.True(Gross() > paused);
    }

    [Fact]
    public void Pump_activation_starts_a_delivery_and_text_is_printed()
    {
        Assert.Equal(LCRResult.LCPR_OK, mLcr.LCP02ActivatePumpAndPrint(Node, LCRMode.LCRM_NO_WAIT));
        mLcr.LCP02GetStatus(Node, out LCRStatus status, out _);
        Assert.NotEqual(0, status.DeliveryStatus & LCRConstants.LCRSc_DELIVERY_ACTIVE);
        // The length 11 covers all of "Customer 42".
        mLcr.LCP02Print(Node, Encoding.ASCII.GetBytes("Customer 42"), 11);
        Assert.Equal("Customer 42", mMeter.Printed.Single());
    }

    [Fact]
    public void Meter_identifies_itself_and_reports_its_security_level()
    {
        Assert.Equal(LCRResult.LCPR_OK, mLcr.LCP02AreYouThere(Node));
        mMeter.SecurityLevel = 3;
        byte[] level = new byte[1];
        // The level comes back in a one-byte buffer passed by ref.
        Assert.Equal(LCRResult.LCPR_OK, mLcr.LCP02GetSecurityLevel(Node, ref level));
        Assert.Equal(3, level[0]);
    }

    [Fact]
    public void Queued_requests_are_polled_until_the_reply_arrives()
    {
        // With two queued polls, status still answers OK, but RUN is queued. STOP is refused while
        // RUN is pending. Two checks still report it queued, the third gets the reply, and a
        // fourth finds nothing queued.
        mMeter.QueuedPolls = 2;
        Assert.Equal(LCRResult.LCPR_OK, mLcr.LCP02GetStatus(Node, out _, out _));
        Assert.Equal(LCRResult.LCP02Rd_REQUESTQUEUED, Command(LCRCommand.LCRC_RUN));
        Assert.Equal(LCRResult.LCP02Ra_QUEUEDREQUEST, Command(LCRCommand.LCRC_STOP));
        Assert.Equal(LCRResult.LCP02Rd_REQUESTQUEUED, mLcr.LCP02CheckRequest(Node));
        Assert.Equal(LCRResult.LCP02Rd_REQUESTQUEUED, mLcr.LCP02CheckRequest(Node));
        Assert.Equal(LCRResult.LCPR_OK, mLcr.LCP02CheckRequest(Node));
        Assert.Equal(LCRResult.LCP02Ra_NOREQUESTQUEUED, mLcr.LCP02CheckRequest(Node));
    }

    [Theory]
    [InlineData(DecimalPlace.LCRL_WHOLE, 1234.0)]
    [InlineData(DecimalPlace.LCRL_TENTHS, 123.4)]
    [InlineData(DecimalPlace.LCRL_HUNDREDTHS, 12.34)]
    [InlineData((DecimalPlace)9, 123.4)]
    public void Register_counts_are_scaled_by_decimal_place(DecimalPlace place, double expected)
    {
        // 1234 gives 1234, 123.4 or 12.34 by place. The unknown place 9 gives 123.4, the same as
        // tenths.
        Assert.Equal(expected, LCRHelper.CalculateDecimalValue(1234, place), 6);
        // Two bytes from offset 1 are read big-endian: 0x01, 0x02 gives 258.
        Assert.Equal(258, LCRHelper.ArrayToShort([9, 0x01, 0x02], 1, 2));
    }

    // --- rules and error paths ---

    [Fact]
    public void Escaped_bytes_in_addresses_and_data_pass_both_ways()
    {
        // Node 0x7E and data bytes 0x7E and 0x1B all need escaping, both in the request and in the
        // reply.
        var meter = new LcrMeterRegister(0x7E);
        var lcr = new LCRProtocol { SendMessageWaitDelay = 0 };
        lcr.LCP02Open(meter, 0x7E);
        byte[] text = [0x7E, 0x1B, 0x41];
        Assert.Equal(LCRResult.LCPR_OK, lcr.LCP02SetField(0x7E, (LCRField)LcrMeterRegister.ProductName, text, out _));
        byte[] read = new byte[17];
        Assert.Equal(LCRResult.LCPR_OK, lcr.LCP02GetField(0x7E, (LCRField)LcrMeterRegister.ProductName, ref read, out _));
        Assert.Equal(text, read[..3]);
    }

    [Fact]
    public void Reply_with_a_bad_checksum_fails_and_the_next_call_works()
    {
        // Only one reply is corrupted, so the failure does not carry over to the next call.
        mMeter.CorruptReplies = 1;
        Assert.Equal(LCRResult.LCPR_GeneralError, mLcr.LCP02GetStatus(Node, out _, out _));
        Assert.Equal(LCRResult.LCPR_OK, mLcr.LCP02GetStatus(Node, out _, out _));
    }

    [Fact]
    public void Silent_meter_gives_errors_and_a_failed_print_throws()
    {
        // With no answers left, queries return GeneralError, while Print throws
        // LCRResponseException instead.
        mMeter.RemainingAnswers = 0;
        Assert.Equal(LCRResult.LCPR_GeneralError, mLcr.LCP02GetStatus(Node, out _, out _));
        Assert.Equal(LCRResult.LCPR_GeneralError, mLcr.LCP02AreYouThere(Node));
        Assert.Throws<LCRResponseException>(() => mLcr.LCP02Print(Node, new byte[5], 5));
    }

    [Fact]
    public async Task Open_ends_when_the_meter_stops_answering_within_the_tables()
    {
        var meter = new LcrMeterRegister(Node) { RemainingAnswers = 1 };
        // Open runs on its own task so the test can bound it at 10 seconds instead of hanging.
        var open = Task.Run(() => new LCRProtocol { SendMessageWaitDelay = 0 }.LCP02Open(meter, Node));
        // WhenAny returns the open task only if Open finished first.
        Assert.Same(open, await Task.WhenAny(open, Task.Delay(TimeSpan.FromSeconds(10))));
    }

    [Fact]
    public void Meter_rejections_come_back_as_result_codes()
    {
        // GrossVolume can never be set, field 50 is unused, and END_DELIVERY needs an active
        // delivery.
        Assert.Equal(LCRResult.LCP02Rg_NEVERSETTABLE, Set(LcrMeterRegister.GrossVolume, new byte[4]));
        byte[] data = new byte[4];
        Assert.Equal(LCRResult.LCP02Rg_FIELDNOTUSED, mLcr.LCP02GetField(Node, (LCRField)50, ref data, out _));
        Assert.Equal(LCRResult.LCP02Rg_BADSTATE, Command(LCRCommand.LCRC_END_DELIVERY));
        Command(LCRCommand.LCRC_RUN);
        Command(LCRCommand.LCRC_END_DELIVERY);
        // After a delivery ends, RUN is refused until the ticket is printed. A 38-byte print is
        // rejected and throws.
        Assert.Equal(LCRResult.LCP02Rg_PENDINGTICKET, Command(LCRCommand.LCRC_RUN));
        Assert.Throws<LCRResponseException>(() => mLcr.LCP02Print(Node, new byte[38], 38));
    }

    [Fact]
    public void Bad_node_field_or_command_is_refused_without_sending()
    {
        byte[] before = mMeter.LastRequest;
        byte[] data = new byte[4];
        // Nodes 0 and 251, and the MAX field and command values, are out of range and refused
        // before sending; LastRequest stays the same object.
        Assert.Equal(LCRResult.LCP02Ra_DEVICE, mLcr.LCP02GetStatus(0, out _, out _));
        Assert.Equal(LCRResult.LCP02Ra_DEVICE, mLcr.LCP02AreYouThere(251));
        Assert.Equal(LCRResult.LCP02Ra_FIELDNUM, mLcr.LCP02GetField(Node, LCRField.LCR_MAXFIELD, ref data, out _));
        Assert.Equal(LCRResult.LCP02Ra_COMMANDNUM, Command(LCRCommand.LCR_MAXCOMMAND));
        Assert.Same(before, mMeter.LastRequest);
    }
}
