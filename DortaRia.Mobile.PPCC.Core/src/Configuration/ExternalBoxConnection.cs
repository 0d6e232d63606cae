/*
 * Names the external box connection choices, with None as the zero default.
 */
namespace DortaRia.Mobile.Ppcc.Core.Configuration
{
    public enum ExternalBoxConnection
    {
        None = 0,
        SwitchBox = 1,
        SwitchBox2 = 2,
    }
}
