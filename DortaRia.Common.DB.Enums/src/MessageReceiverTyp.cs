/*
 * Receiver roles; an unset value (0) reads as Default.
 */
namespace DortaRia.Common.DB.Enums
{
    public enum MessageReceiverTyp
    {
        Default = 0,
        To = 1,
        Cc = 2
    }
}
