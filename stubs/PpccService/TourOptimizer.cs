// Stand-in for the PPCC service's tour optimisation: the service hands the trip to the trip optimisation
// (014, ALK client) and reports the ordered trip as EventTourOptimized. The optimisation service is the geo
// stand-in (stubs/GeoServices), started in process on a free 127.0.0.1 port the first time it is needed; the
// ALK client's address setting points at it.
using DortaRia.Common.TripOptimize.AlkOptimization;
using DortaRia.Common.TripOptimize.Contract;
using DortaRia.Common.TripOptimize.DortaRiaOptimization;
using DortaRia.Mobile.Ppcc.Core;
using DortaRia.Mobile.Ppcc.Core.TourOptimization;
using GeoServices;

namespace DortaRia.Mobile.Ppcc.Shared
{
    public partial class PpccServiceCore
    {
        private static readonly Lazy<GeoServiceStandIn> GeoServices = new(() =>
        {
            var host = GeoServiceStandIn.Start();
            AlkOptimizeSettings.ServiceAddress = host.AlkUrl;
            return host;
        });

        /// <summary>
        /// Optimises the trip in the background; the result follows as EventTourOptimized.
        /// </summary>
        private bool Optimize(Trip trip)
        {
            Task.Run(async () =>
            {
                GC.KeepAlive(GeoServices.Value);
                OptimizationResponse response;
                try
                {
                    response = await DortaRiaOptimization.OptimizeAsync(new OptimizationRequest { Trip = trip }, OptimizationServiceType.Alk);
                }
                catch (Exception ex)
                {
                    response = new OptimizationResponse { Trip = trip, Success = false, Error = ex.Message };
                }
                EventManager.SendEvent(new EventTourOptimized(response.Trip, response.Success, response.Error));
            });
            return true;
        }
    }
}
