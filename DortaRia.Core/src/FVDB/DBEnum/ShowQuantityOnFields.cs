/*
 * Bit flags: Prefilled (1) and WithHint (2) combine to 3; None is 0.
 */
using System;

namespace DortaRia.Core.FVDB.DBEnum;

[Flags]
public enum ShowQuantityOnFields
{
    None = 0,
    Prefilled = 1,
    WithHint = 2
}
