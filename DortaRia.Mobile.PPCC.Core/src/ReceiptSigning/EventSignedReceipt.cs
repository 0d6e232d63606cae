using JaldeRo.Server.ReceiptSigning.Contract;
using DortaRia.Mobile.Ppcc.Core.PPCC_Messages.Events;

namespace DortaRia.Mobile.Ppcc.Core.ReceiptSigning
{
    /// <summary>
    /// An event that will be raised when a receipt has been successfully
    /// signed by the receipt signing service.
    /// </summary>
    public class EventSignedReceipt : PPCCEvent
    {
        public SignedReceipt SignedReceipt { get; }

        public EventSignedReceipt(SignedReceipt signedReceipt)
        {
            SignedReceipt = signedReceipt;
        }
    }
}
