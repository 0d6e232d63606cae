/*
 * A flag set for empty products, non-empty products, or both; AllProducts is 3.
 */
using System;

namespace DortaRia.Core.FVDB.Tour
{
    [Flags]
    public enum ProductMode
    {
        EmptyProducts = 1 << 0,
        NonEmptyProducts = 1 << 1,
        AllProducts = EmptyProducts | NonEmptyProducts
    }
}
