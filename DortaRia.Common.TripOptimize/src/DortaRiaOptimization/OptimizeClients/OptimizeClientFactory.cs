/*
 * Maps each known OptimizationServiceType to a new client instance. Nothing is cached, so every
 * call gets its own client.
 */
namespace DortaRia.Common.TripOptimize.DortaRiaOptimization.OptimizeClients
{
    public class OptimizeClientFactory
    {
        public static IOptimizeClient GetOptimizeClient(OptimizationServiceType optimizationServiceType)
        {
            // Simple and PELBENEX_ETA share the same ETA client; any unlisted value returns null, which
            // the caller reports as an error.
            switch (optimizationServiceType)
            {
                case OptimizationServiceType.Alk:
                    return new AlkOptimizeClient();
                case OptimizationServiceType.Ortec:
                    return new OrtecOptimizeClient();
                case OptimizationServiceType.Optitool:
                    return new OptitoolOptimizeClient();
                // PELBENEX gets a different client from PELBENEX_ETA, even though the names are
                // alike.
                case OptimizationServiceType.PELBENEX:
                    return new PELBENEXOptimizeClient();
                case OptimizationServiceType.Simple:
                case OptimizationServiceType.PELBENEX_ETA:
                    return new PELBENEXOptimizeETAClient();
                default:
                    return null;
            }
        }
    }
}
