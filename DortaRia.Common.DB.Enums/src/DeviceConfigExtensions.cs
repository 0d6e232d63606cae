/*
 * Tests that config has all bits of configElement; SimpleGps, being 0, always matches.
 */
namespace DortaRia.Common.DB.Enums
{
    public static class DeviceConfigExtensions
    {
        public static bool Contains(this DeviceConfig config, DeviceConfig configElement)
        {
            return (config & configElement) == configElement;
        }
    }
}
