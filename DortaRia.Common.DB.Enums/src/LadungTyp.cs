/*
 * Byte-backed movement kinds numbered 1 to 36 without gaps, covering loading, sale, corrections,
 * transfers, flushes and trailer changes. TOUR is an alias that shares Loading's value 1, so
 * converting 1 back to a name can give either. Because the type is a byte, values above 255 cannot
 * be added.
 */
namespace DortaRia.Common.DB.Enums
{
    public enum LadungTyp : byte
    {
        Loading = 1,

        ShrinkageAtLoading = 2,

        ShrinkageAtSale = 3,

        UnloadCorrection = 4,

        UnloadAllCorrection = 5,

        TankHandover = 6,

        StockTransfer = 7,

        TourResetLoading = 8,

        TourResetSale = 9,

        TourResetLoadingShrinkage = 10,

        Sale = 11,

        CancelSale = 12,

        CancelStockTransfer = 13,

        FlushDepotA = 14,

        FlushDepotB = 15,

        FlushDepotC = 16,

        FlushDepotD = 17,

        FlushCustomerA = 18,

        FlushCustomerB = 19,

        FlushCustomerC = 20,

        FlushCustomerD = 21,

        SaleCorrection = 22,

        TourStartCorrection = 23,

        TourEndCorrection = 24,

        LoadStartCorrection = 25,

        CorrectionByRegister = 26,

        CorrectionByRegisterCompartmentMismatch = 27,

        CompartmentTransfer = 28,

        SyncStocksCorrection = 29,

        SprayFillStockTransfer = 30,

        CancelSprayFillStockTransfer = 31,

        AddTrailer = 32,

        RemoveTrailer = 33,

        /// <summary>
        /// New movement types continue from 37, after Depot and Inventurübernahme.
        /// </summary>
        Reallocation = 34,
        // Names the code also uses for these values.
        TOUR = Loading,
        /// <summary>
        /// Declared after the alias but numbered explicitly, so their position in the list does not
        /// affect their values.
        /// </summary>
        Depot = 35,
        Inventurübernahme = 36,
    }
}
