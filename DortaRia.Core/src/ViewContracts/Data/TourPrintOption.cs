/*
 * Flags naming documents to print, one bit each, so several combine with | and each is tested with
 * &.
 */
using System;

namespace DortaRia.Core.ViewContracts.Data
{
    [Flags]
    public enum TourPrintOption
    {
        None = 0,
        TourPaper = 1,
        SaleProtocol = 2,
        TransportDocument = 4,
        CollectiveSettlement = 8,
        DeliveryNotes = 16,
        LoginSafetyCheck = 32,
        CashBalance = 64,
        CustomerDocument = 128,
        LoadingReceipt = 256,
        LoadPlan = 512,
        /// <summary>
        /// All sets the ten bits from 1 through 512, which gives 1023.
        /// </summary>
        All = TourPaper | SaleProtocol | TransportDocument | CollectiveSettlement | DeliveryNotes | LoginSafetyCheck | CashBalance | CustomerDocument | LoadingReceipt | LoadPlan,
        /// <summary>
        /// The bits 2 | 8 | 32 | 64 give 106, a subset of All.
        /// </summary>
        AllThatDontRequireActiveTour = SaleProtocol | CollectiveSettlement | LoginSafetyCheck | CashBalance,
    }
}
