/*
 * Fetches a configuration file from the device portal web service synchronously. The connect and
 * request run on the thread pool while the caller blocks until they finish.
 */
using System.Threading.Tasks;
using MobileDevicePortal;
using DortaRia.Core;
using DortaRia.Core.PlatformSpecific;
using DortaRia.Common.MobileLogging;
using DortaRia.Mobile.Ppcc.Core.Resources;
using DortaRia.Mobile.Ppcc.Core.Notifications;
using DortaRia.Mobile.Ppcc.Shared.Server.MobileDevicePortalWebService.Client;

namespace DortaRia.Droid
{
    public class AndroidPortalConnection : IPortalConnection
    {
        public ConfigurationFileResponse RequestConfigurationFile(string companyName, string companyPassword, string fileName, string portalUri="")
        {
            var task = Task.Run(() =>
            {
                var client = MobileDevicePortalClient.ConnectToService(portalUri);                
                return client.RequestConfigurationFile(companyName, companyPassword, fileName);
            });
            // Blocks the calling thread; any failure inside the task surfaces here wrapped in an
            // AggregateException.
            task.Wait();
            return task.Result;
        }
    }
}
