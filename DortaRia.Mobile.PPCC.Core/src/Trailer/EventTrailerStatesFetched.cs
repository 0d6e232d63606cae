/*
 * Event carrying a list of TrailerState entries, a success flag, an error text and a task id, all
 * settable after construction. IsSpecificTrailersStatesFetched, by contrast, has no setter, so
 * only the constructor can give it a value.
 */
using Fahrverkauf.Server.Watcher.MobileDeviceWebService.Contract;
using System.Collections.Generic;
using DortaRia.Mobile.Ppcc.Core.PPCC_Messages.Events;

namespace DortaRia.Mobile.Ppcc.Core.Trailer
{
    public class EventTrailerStatesFetched : PPCCEvent
    {
        public List<TrailerState> TrailerStates { get; set; }
        public bool Success { get; set; }
        public string Error { get; set; }
        public int TaskId { get; set; }
        public bool IsSpecificTrailersStatesFetched { get; }

        public EventTrailerStatesFetched(int taskId, List<TrailerState> trailerStates, bool success, string error, bool isSpecificTrailersStatesFetched)
        {
            TaskId = taskId;
            TrailerStates = trailerStates;
            Success = success;
            Error = error;
            IsSpecificTrailersStatesFetched = isSpecificTrailersStatesFetched;
        }
    }
}
