/*
 * Contract for obtaining a route between two points under given calculation options. The caller
 * also supplies an asynchronous function that produces a Route, for the implementation to call.
 */
using System;
using System.Threading.Tasks;
using DortaRia.Common.IxvaVan.Models;

namespace DortaRia.Common.TripOptimize.Interfaces
{
    public interface IRoutePointToPointCacheHandler
    {
        Task<DortaRia.Common.IxvaVan.Models.Route> LoadOrCreateRouteCacheItem(DortaRia.Common.IxvaVan.Models.Point fromPoint, DortaRia.Common.IxvaVan.Models.Point toPoint, 
            DortaRia.Common.IxvaVan.Models.RouteCalculationOptions calculationOptions, Func<Task<DortaRia.Common.IxvaVan.Models.Route>> callbackRouteLoadingFunc);
    }
}
