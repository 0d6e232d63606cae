using System;

namespace DortaRia.Common.DB.Enums;

/// <summary>
/// Options combine as bits; each new option needs the next power of two.
/// </summary>
[Flags]
public enum CustomerProductOptions
{
    None = 0,
    DoNotAllowUnplannedProductsExceptReturns = 1,
    DoNotAllowIncreaseOfPlannedQuantity = 2,
    DoNotAllowReturns = 4,
    DoNotAllowQuantityChangeOfPlannedProduct = 8,
    /// <summary>
    /// Only has an effect on OSR orders.
    /// </summary>
    HideAllocatedStock = 16, // not displayed on normal order but on OSR
        // Names the code also uses for these values.
        NoQuantityExchange = 32,
    }
