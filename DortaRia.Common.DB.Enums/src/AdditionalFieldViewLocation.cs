/*
 * Bit flags for view locations that can be combined with bitwise OR. Loading values use bits 0–4,
 * order values bits 10–15 and the rest bits 20–24, so no two groups share a bit.
 */
namespace DortaRia.Common.DB.Enums
{
    using System;

    [Flags]
    public enum AdditionalFieldViewLocation
    {
        None = 0,
        LoadingStart = 1,
        LoadingProductsDone = 2,
        LoadingProductDetail = 4,
        LoadingProductCompartment = 8,
        LoadingLoadLocationProductCompartment = 16,
        OrderStart = 1024,
        OrderProductsDone = 2048,
        OrderAfterSignature = 4096,
        OrderProductDetail = 8192,
        OrderPrintSaleDone = 16384,
        OrderRegisterReceiveScreen = 32768,
        TimeLog = 1048576,
        // Names the code also uses for these values.
        Nowhere = None,
        /// <summary>
        /// Shares TimeLog's value, so a stored 1048576 maps to either name.
        /// </summary>
        TimeLoggingView = TimeLog,
        LoadingPartsView = 2097152,
        Loadinglocations = 4194304,
        LoadStatement = 8388608,
        OrderItemsView = 16777216,
    }
}
