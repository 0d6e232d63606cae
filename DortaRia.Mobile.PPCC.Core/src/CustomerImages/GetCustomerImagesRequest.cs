using System.Collections.Generic;
using Fahrverkauf.Server.Watcher.MobileDeviceWebService.Contract;

namespace DortaRia.Mobile.Ppcc.Core.CustomerImages
{
    /// <summary>
    /// Asks the server which images it holds for the given customers; answered with the task id,
    /// the list follows as EventCustomerImagesFetched.
    /// </summary>
    public class GetCustomerImagesRequest : PPCC_Messages.IPpccCmd
    {
        public List<CustomerKey> CustomerKeys { get; }

        public GetCustomerImagesRequest(List<CustomerKey> customerKeys)
        {
            CustomerKeys = customerKeys;
        }
    }
}
