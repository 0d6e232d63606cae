/*
 * Carries the result of fetching the customer image list, tagged with a task id. The constructor
 * copies its arguments without checks, so CustomerImages and Error may be null, and all properties
 * stay settable.
 */
using System.Collections.Generic;
using Fahrverkauf.Server.Watcher.MobileDeviceWebService.Contract;
using DortaRia.Mobile.Ppcc.Core.PPCC_Messages.Events;

namespace DortaRia.Mobile.Ppcc.Core.CustomerImages
{
    /// <summary>
    /// Reply to GetCustomerImagesRequest; Error is meaningful only when Success is false.
    /// </summary>
    public class EventCustomerImagesFetched : PPCCEvent
    {
        public List<CustomerImage> CustomerImages { get; set; }
        public bool Success { get; set; }
        public string Error { get; set; }
        public int TaskId { get; set; }

        public EventCustomerImagesFetched(int taskId, List<CustomerImage> customerImages, bool success, string error)
        {
            TaskId = taskId;
            CustomerImages = customerImages;
            Success = success;
            Error = error;
        }
    }
}
