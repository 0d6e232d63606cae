/*
 * Event carrying a Trip, a success flag and an error text; the constructor sets all three and each
 * stays settable afterwards.
 */
using DortaRia.Common.TripOptimize.Contract;
using DortaRia.Mobile.Ppcc.Core.PPCC_Messages.Events;

namespace DortaRia.Mobile.Ppcc.Core.TourOptimization
{
    public class EventTourOptimized : PPCCEvent
    {
        public Trip Trip { get; set; }
        public bool Success { get; set; }
        public string Error { get; set; }

        public EventTourOptimized(Trip trip, bool success, string error)
        {
            Trip = trip;
            Success = success;
            Error = error;
        }
    }
}
