/*
 * Chooses between credential and certificate authentication, with Credentials as the zero default.
 */
namespace DortaRia.Mobile.Ppcc.Core.Configuration
{
    public enum ServerAuthenticationMode
    {
        Credentials,
        Certificate
    }
}
