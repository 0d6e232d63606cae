// Stand-in for the LCR-II meter register's side of the LCP02 serial framing: it reads the request frames the
// host sends and builds reply frames, as DortaRia.Mobile.Registers' LCRProtocol writes and reads them.
namespace LcrMeter;

/// <summary>
/// One LCP02 frame: 7E 7E, to, from, status, length, data, CRC low, CRC high. Every byte after the two headers
/// that is 0x1B or 0x7E is sent with a 0x1B before it. The CRC (polynomial 0x1021, seed 0x7E7E, message bits
/// shifted in at the low end) covers the escaped bytes after the headers, up to the CRC.
/// </summary>
public sealed record LcpFrame(byte To, byte From, byte Status, byte[] Data, bool CrcOk, byte[] Raw)
{
    public static byte[] Build(byte to, byte from, byte status, byte[] data, bool corruptCrc = false)
    {
        var raw = new List<byte> { 0x7E, 0x7E };
        foreach (byte b in new[] { to, from, status, (byte)data.Length }.Concat(data))
        {
            Append(raw, b);
        }
        ushort crc = Crc(raw, raw.Count);
        if (corruptCrc)
        {
            crc ^= 0x0101;
        }
        Append(raw, (byte)(crc & 0xFF));
        Append(raw, (byte)(crc >> 8));
        return raw.ToArray();
    }

    public static ushort Crc(IReadOnlyList<byte> raw, int end)
    {
        ushort crc = 0x7E7E;
        for (int i = 2; i < end; i++)
        {
            for (int bit = 7; bit >= 0; bit--)
            {
                bool top = (crc & 0x8000) != 0;
                crc = (ushort)((crc << 1) | ((raw[i] >> bit) & 1));
                if (top)
                {
                    crc ^= 0x1021;
                }
            }
        }
        return crc;
    }

    private static void Append(List<byte> raw, byte b)
    {
        if (b == 0x1B || b == 0x7E)
        {
            raw.Add(0x1B);
        }
        raw.Add(b);
    }
}

/// <summary>
/// Collects received bytes into frames. Bytes before two 0x7E in a row are dropped; an unescaped 0x7E inside a
/// frame starts a new one.
/// </summary>
public sealed class LcpFrameReader
{
    private readonly List<byte> mRaw = new();
    private readonly List<byte> mValues = new();
    private bool mEscaped;
    private int mCrcAt;

    public LcpFrame? Push(byte b)
    {
        if (mRaw.Count < 2)
        {
            if (b == 0x7E) mRaw.Add(b); else mRaw.Clear();
            return null;
        }
        if (b == 0x7E && !mEscaped)
        {
            if (mRaw.Count > 2)
            {
                Reset();
                mRaw.Add(b);
            }
            return null;
        }
        mRaw.Add(b);
        if (b == 0x1B && !mEscaped)
        {
            mEscaped = true;
            return null;
        }
        mEscaped = false;
        mValues.Add(b);
        if (mValues.Count < 4)
        {
            return null;
        }
        int len = mValues[3];
        if (mValues.Count == 4 + len)
        {
            mCrcAt = mRaw.Count;
        }
        if (mValues.Count < 6 + len)
        {
            return null;
        }
        ushort crc = LcpFrame.Crc(mRaw, mCrcAt);
        var frame = new LcpFrame(mValues[0], mValues[1], mValues[2], mValues.GetRange(4, len).ToArray(),
            mValues[4 + len] == (byte)(crc & 0xFF) && mValues[5 + len] == (byte)(crc >> 8), mRaw.ToArray());
        Reset();
        return frame;
    }

    private void Reset()
    {
        mRaw.Clear();
        mValues.Clear();
        mEscaped = false;
    }
}
