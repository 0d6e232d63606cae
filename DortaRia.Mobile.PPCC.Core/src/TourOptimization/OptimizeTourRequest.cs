/*
 * Command object holding a single Trip, which is set once in the constructor and is read-only
 * after that.
 */
using DortaRia.Common.TripOptimize.Contract;
using DortaRia.Mobile.Ppcc.Core.PPCC_Messages;

namespace DortaRia.Mobile.Ppcc.Core.TourOptimization
{
    public class OptimizeTourRequest : PPCC_Messages.IPpccCmd
    {
        public Trip Trip { get; }

        public OptimizeTourRequest(Trip trip)
        {
            Trip = trip;
        }
    }
}
