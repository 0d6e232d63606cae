/*
 * Single kind at 1; default(AuthorizationType) is 0, which names no member.
 */
namespace DortaRia.Common.DB.Enums
{
    public enum AuthorizationType
    {
        Loading = 1
    }
}
