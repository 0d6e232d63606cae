/*
 * Names the network kinds. None is listed first, so it is the default.
 */
namespace DortaRia.Mobile.Ppcc.Core.Enums
{
    public enum NetworkType
    {
        None,
        Mobile,
        WiFi
    }
}
