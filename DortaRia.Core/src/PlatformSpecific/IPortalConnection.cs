/*
 * Requests a named configuration file from a portal using company credentials, with portalUri
 * defaulting to an empty string.
 */
using MobileDevicePortal;

namespace DortaRia.Core.PlatformSpecific
{
    public interface IPortalConnection
    {
        ConfigurationFileResponse RequestConfigurationFile(string companyName, string companyPassword, string fileName, string portalUri = "");
    }
}
