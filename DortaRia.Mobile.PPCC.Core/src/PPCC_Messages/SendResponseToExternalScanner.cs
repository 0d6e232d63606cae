/*
 * Command holding one scanner response, which only the constructor can set: the setter is private
 * and there is no parameterless constructor.
 */
namespace DortaRia.Mobile.Ppcc.Core.PPCC_Messages
{
    public class SendResponseToExternalScanner : IPpccCmd
    {
        public ExternalScannerResponseType Response { get; private set; }
        public SendResponseToExternalScanner(ExternalScannerResponseType response)
        {
            Response = response;
        }
    }

}
