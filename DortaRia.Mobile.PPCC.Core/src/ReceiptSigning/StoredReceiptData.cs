using System.Collections.Generic;
using JaldeRo.Server.ReceiptSigning.Contract;

namespace DortaRia.Mobile.Ppcc.Core.ReceiptSigning
{
    /// <summary>
    /// This is data model which will be saved to
    /// UnsignedReceiptsFile.
    /// </summary>
    public class StoredReceiptData
    {
        public List<UnsignedReceipt> UnsignedReceipts { get; set; } =
            new List<UnsignedReceipt>();

        public Dictionary<int, string> CashBoxNames { get; set; } =
            new Dictionary<int, string>();
    }
}
