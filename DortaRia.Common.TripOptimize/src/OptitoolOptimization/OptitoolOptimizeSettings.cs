/*
 * Holds the process-wide base address used by OptitoolOptimize. Setting ServiceAddress changes the
 * target for all later calls.
 */
namespace DortaRia.Common.TripOptimize.OptitoolOptimization
{
    public static class OptitoolOptimizeSettings
    {
        private const string DefaultServiceAddress = "http://192.168.250.170:9091";

        public static string GetServiceAddress()
        {
            return ServiceAddress;
        }

        public static string ServiceAddress { get; set; } = "http://192.168.250.170:9091";
    }
}
