using JaldeRo.Server.ReceiptSigning.Contract;

namespace DortaRia.Mobile.Ppcc.Core.ReceiptSigning
{
    /// <summary>
    /// A command to sign a receipt.
    /// </summary>
    public class SignReceiptRequest : PPCC_Messages.IPpccCmd
    {
        /// <summary>
        /// The receipt to sign.
        /// </summary>
        public UnsignedReceipt Receipt { get; }

        /// <summary>
        /// If this property is true, the receipt will only be added to the signing queue
        /// and no processing will take place.
        /// </summary>
        public bool OnlyAddToQueue { get; set; }

        public SignReceiptRequest(UnsignedReceipt receipt, bool onlyAddToQueue)
        {
            Receipt = receipt;
            OnlyAddToQueue = onlyAddToQueue;
        }
    }
}
