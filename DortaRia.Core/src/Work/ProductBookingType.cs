/*
 * A flags enum that builds booking kinds from three bits: Empty, Negative and Loading.
 */
using System;
using DortaRia.Core.FVDB.Helper;

namespace DortaRia.Core.Work
{
    [Flags]
    public enum ProductBookingType
    {
        None = 0,
        Empty = 1,
        Negative = 2,
        Loading = 4,

        /// <summary>
        /// Loading kinds set bit 4; for example, EmptyUnloading is 4 | 2 | 1 = 7.
        /// </summary>
        FullLoading = Loading,
        FullUnloading = Loading | Negative,
        EmptyLoading = Loading | Empty,
        EmptyUnloading = Loading | Negative | Empty,

        /// <summary>
        /// FullDelivery equals None (0), so HasFlag(FullDelivery) is true for every value.
        /// </summary>
        FullDelivery = None,
        FullReturn = Negative,
        EmptyDelivery = Empty,
        EmptyReturn = Empty | Negative,
    }
}
