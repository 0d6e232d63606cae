using DortaRia.Core.FVDB.SVZ;
using DortaRia.Core.ViewContracts.Data;

namespace DortaRia.Core.Tour
{
    /// <summary>Which tours may be started, and whether a new tour may be added, under the tour order setting.</summary>
    public static class TourExecutionOrderHelper
    {
        /// <summary>
        /// Arbitrary: every open tour. Strict: only the first open tour. StartedOrFirstPlannedOrUnplannedTrip:
        /// the started (paused) tour if there is one, else the first open planned tour and every
        /// unplanned one (negative id). Tours whose close is pending never start.
        /// </summary>
        public static void AssignTourIsStartEnabled(TourExecutionOrder order, List<ViewContracts.Data.Tour> tours, object mutex)
        {
            lock (mutex)
            {
                var open = tours.Where(t => t.State != TourVisualState.Closed && !t.ClosePending).OrderBy(t => t.Index).ToList();
                var started = open.FirstOrDefault(t => t.State == TourVisualState.Paused);
                var firstPlanned = open.FirstOrDefault(t => t.Id > 0);
                foreach (var tour in tours)
                {
                    var isOpen = open.Contains(tour);
                    switch (order)
                    {
                        case TourExecutionOrder.Strict:
                            tour.IsStartEnabled = isOpen && tour == open.FirstOrDefault();
                            break;
                        case TourExecutionOrder.StartedOrFirstPlannedOrUnplannedTrip:
                            tour.IsStartEnabled = isOpen && (started != null ? tour == started : tour == firstPlanned || tour.Id < 0);
                            break;
                        default:
                            tour.IsStartEnabled = isOpen;
                            break;
                    }
                }
            }
        }

        /// <summary>Arbitrary always allows a new tour; the ordered modes only while no tour is open (strict) or started.</summary>
        public static bool SetIsNewTourEnabled(TourExecutionOrder order, List<ViewContracts.Data.Tour> tours, object mutex)
        {
            lock (mutex)
            {
                var open = tours.Where(t => t.State != TourVisualState.Closed && !t.ClosePending).ToList();
                switch (order)
                {
                    case TourExecutionOrder.Strict:
                        return open.Count == 0;
                    case TourExecutionOrder.StartedOrFirstPlannedOrUnplannedTrip:
                        return open.All(t => t.State != TourVisualState.Paused);
                    default:
                        return true;
                }
            }
        }
    }
}
