/*
 * Event reporting a fetched price for a task: the external order total, a success flag and an
 * error text. It has no parameterless constructor and keeps the base Ppcc log category.
 */
using Fahrverkauf.Server.Watcher.MobileDeviceWebService.Contract;
using DortaRia.Mobile.Ppcc.Core.PPCC_Messages.Events;

namespace DortaRia.Mobile.Ppcc.Core.Price
{
    public class EventPriceFetched : PPCCEvent
    {
        public decimal ExternalOrderTotalAmount { get; set; }
        public bool Success { get; set; }
        public string Error { get; set; }

        public int TaskId { get; set; }

        public EventPriceFetched(int taskId, decimal externalOrderTotalAmount, bool success, string error)
        {
            ExternalOrderTotalAmount = externalOrderTotalAmount;
            Success = success;
            Error = error;
            TaskId = taskId;
        }
    }
}
