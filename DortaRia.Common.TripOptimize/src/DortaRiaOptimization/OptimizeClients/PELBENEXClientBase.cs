using System.Net.Http;
using System.Text.Json;
using DortaRia.Common.IxvaVan;
using DortaRia.Common.IxvaVan.Models;
using DortaRia.Common.StructuredLogging;

using ContractClasses = DortaRia.Common.TripOptimize.Contract;

namespace DortaRia.Common.TripOptimize.DortaRiaOptimization.OptimizeClients
{
    /// <summary>
    /// Shared state for PELBENEX clients: the telemetry identifier is fixed at construction, and the
    /// logger can be set later.
    /// </summary>
    public abstract class PELBENEXClientBase
    {
        public ApplicationInsightsIdentifier Identifier { get; }

        public IStructuredLogger Logger { get; set; }

        public PELBENEXClientBase(ApplicationInsightsIdentifier identifier)
        {
            Identifier = identifier;
        }
    }
}
