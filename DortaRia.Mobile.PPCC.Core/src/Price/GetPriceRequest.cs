/*
 * Command wrapping a PriceRequest; there is no parameterless constructor, so the request must be
 * given when the command is created.
 */
using Fahrverkauf.Server.Watcher.MobileDeviceWebService.Contract;
using DortaRia.Mobile.Ppcc.Core.PPCC_Messages;

namespace DortaRia.Mobile.Ppcc.Core.Price
{
    public class GetPriceRequest : IPpccCmd
    {
        public PriceRequest Request { get; set; }

        public GetPriceRequest(PriceRequest request)
        {
            Request = request;
        }
    }
}
