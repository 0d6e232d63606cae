/*
 * A separate mutable base address for Optitool, plus a public default constant.
 */
namespace DortaRia.Common.TripOptimize.OptitoolOptimization
{
    public static class OptitoolSettings
    {
        public const string DefaultServiceAddress = "http://192.168.250.170:9091";

        public static string ServiceAddress { get; set; } = "http://192.168.250.170:9091";
    }
}
