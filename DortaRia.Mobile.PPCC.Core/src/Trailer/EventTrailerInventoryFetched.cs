/*
 * Event carrying a list of TrailerInventory entries, a success flag, an error text and a task id.
 * The constructor sets all four, and each stays settable afterwards, so a receiver can check
 * Success before it reads the list.
 */
using Fahrverkauf.Server.Watcher.MobileDeviceWebService.Contract;
using System.Collections.Generic;
using DortaRia.Mobile.Ppcc.Core.PPCC_Messages.Events;

namespace DortaRia.Mobile.Ppcc.Core.Trailer
{
    public class EventTrailerInventoryFetched : PPCCEvent
    {
        public List<TrailerInventory> TrailerInventory { get; set; }
        public bool Success { get; set; }
        public string Error { get; set; }
        public int TaskId { get; set; }

        public EventTrailerInventoryFetched(int taskId, List<TrailerInventory> trailerInventory, bool success, string error)
        {
            TrailerInventory = trailerInventory;
            Success = success;
            Error = error;
            TaskId = taskId;
        }
    }
}
