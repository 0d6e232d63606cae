using Fahrverkauf.Server.Watcher.MobileDeviceWebService.Contract;

namespace DortaRia.Core.Work
{
    /// <summary>A request for the image lists of some customers, waiting for its answer.</summary>
    public class GetCustomerImagesTask
    {
        public List<CustomerKey> CustomerKeys { get; set; }
        public int TaskId { get; set; }
        public bool IsPlannedOrder { get; set; }
    }
}
