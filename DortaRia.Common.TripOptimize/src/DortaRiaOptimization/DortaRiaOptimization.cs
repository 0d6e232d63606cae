/*
 * Picks the optimization client for the requested service type and passes the request through to
 * it. A type with no client gives a failed response instead of a call.
 */
using System.Threading.Tasks;

using DortaRia.Common.TripOptimize.Contract;
using DortaRia.Common.TripOptimize.DortaRiaOptimization.OptimizeClients;

namespace DortaRia.Common.TripOptimize.DortaRiaOptimization
{
    public class DortaRiaOptimization
    {
        public static async Task<OptimizationResponse> OptimizeAsync(OptimizationRequest request, OptimizationServiceType type)
        {
            var client = OptimizeClientFactory.GetOptimizeClient(type);

            // The reply carries the input trip unchanged, so callers always get a trip back, even
            // on failure.
            if (client == null)
            {
                return new OptimizationResponse { Trip = request.Trip, Success = false, Error = "Unknown OptimizationServiceType" };
            }

            return await client.OptimizeAsync(request);
        }
    }
}
