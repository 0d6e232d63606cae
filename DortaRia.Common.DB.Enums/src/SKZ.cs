/*
 * Byte-sized send states; NotSent is zero and so the default.
 */
namespace DortaRia.Common.DB.Enums
{
    public enum SKZ : byte
    {
        NotSent = 0,
        SentFree = 1,
        Sent = 2,
        SentFirst = 3
    }
}
