/*
 * Response outcome; 0, the default, means accepted.
 */
namespace DortaRia.Common.DB.Enums
{
    public enum InterfaceResponseStatus
    {
        Accepted = 0,
        Rejected = 1,
        AcceptedWithWarnings = 2,
    }
}
