/*
 * Combinable flags on bits 0–2; for example, 5 sets PlannedCODOrders and
 * PlannedAndUnplannedOrders.
 */
namespace DortaRia.Common.DB.Enums
{
    using System;

    [Flags]
    public enum ExternalPriceUsageOptions
    {
        None = 0,
        PlannedCODOrders = 1,
        AllPaymentTypes = 2,
        PlannedAndUnplannedOrders = 4
    }
}
