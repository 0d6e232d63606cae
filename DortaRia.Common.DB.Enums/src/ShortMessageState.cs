/*
 * Implicit values 0 to 2; Read is zero, hence the default.
 */
namespace DortaRia.Common.DB.Enums
{
    public enum ShortMessageState
    {
        Read,
        WaitingForResponse,
        Unread
    }
}
