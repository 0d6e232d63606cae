/*
 * Contract for a client that turns an OptimizationRequest into an OptimizationResponse
 * asynchronously.
 */
using System.Threading.Tasks;
using DortaRia.Common.TripOptimize.Contract;

namespace DortaRia.Common.TripOptimize.DortaRiaOptimization.OptimizeClients
{
    public interface IOptimizeClient
    {
        Task<OptimizationResponse> OptimizeAsync(OptimizationRequest request);
    }
}
