/*
 * Outcome of a login attempt; Ok is value 0 and so the default.
 */
namespace DortaRia.Core.Utils.Helper
{
    public enum LoginResult
    {
        Ok,
        InvalidDriver,
        InvalidPassword,
        InvalidSystemDate,
        UserLocked,
        InvalidGebietOrKennz,
        OtherDriverLoggedIn
    }
}
