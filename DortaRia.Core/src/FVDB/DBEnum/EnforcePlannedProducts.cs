/*
 * Combinable flags: OSR (1) with Bulk (2) gives 3, and Disabled is 0.
 */
using System;


namespace DortaRia.Core.FVDB.DBEnum
{
    [Flags]
    public enum EnforcePlannedProducts
    {
        Disabled = 0x0000,
        OSR = 0x0001,
        Bulk = 0x0002
    }
}
