/*
 * Runs an optimization through Optitool: it builds the GeoJSON request, awaits
 * OptitoolOptimize.Optimize, and maps the result back against the original trip.
 */
using System;
using System.Threading.Tasks;
using DortaRia.Common.TripOptimize.OptitoolOptimization;
using ContractClasses = DortaRia.Common.TripOptimize.Contract;

namespace DortaRia.Common.TripOptimize.DortaRiaOptimization.OptimizeClients
{
    public class OptitoolOptimizeClient : IOptimizeClient
    {
        public async Task<ContractClasses.OptimizationResponse> OptimizeAsync(ContractClasses.OptimizationRequest request)
        {
            var otRequest = request.ToRootObject();
            var otResult = await OptitoolOptimize.Optimize(otRequest);
            return otResult.ToOptimizationResponse(request.Trip);
        }
    }
}
