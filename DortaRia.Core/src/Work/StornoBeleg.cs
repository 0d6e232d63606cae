using DortaRia.Common.MobileLogging;

namespace DortaRia.Core.Work
{
    /// <summary>Cancellation (storno) and reprint receipts recovered into the temporary sale.</summary>
    public static class StornoBeleg
    {
        /// <summary>
        /// A cancellation or reprint that was left in the temporary sale (its receipt ids set, no
        /// customer of an order) is dropped, so the next sale does not start with its lines.
        /// </summary>
        public static void ControllStornoBeleg(IWorkContext workContext)
        {
            var sale = workContext?.TempVerkauf;
            if (sale?.VerkaufIDs == null || sale.Customer != null)
                return;
            Log.Trace($"Recovered receipt {sale.VerkaufIDs.BelegNr} left in the temporary sale is dropped");
            sale.resetData();
        }
    }
}
