/*
 * Runs an optimization through Alk: it converts the contract request to an AlkRequest, awaits
 * AlkOptimize.OptimizeAsync, and maps the reply back.
 */
using System.Threading.Tasks;
using DortaRia.Common.TripOptimize.AlkOptimization;
using DortaRia.Common.TripOptimize.AlkOptimization.Classes;

using ContractClasses = DortaRia.Common.TripOptimize.Contract;

namespace DortaRia.Common.TripOptimize.DortaRiaOptimization.OptimizeClients
{
    public class AlkOptimizeClient : IOptimizeClient
    {
        public async Task<ContractClasses.OptimizationResponse> OptimizeAsync(ContractClasses.OptimizationRequest request)
        {
            var alkRequest = request.ToAlkRequest();
            var alkResponse = await AlkOptimize.OptimizeAsync(alkRequest);
            // The original trip is needed because the reply refers to stops only by position.
            return alkResponse.ToOptimizationResponse(request.Trip);
        }
    }
}
