/*
 * Bit flags in a byte: combine them with | and test each bit on its own, with Default meaning no
 * bit is set.
 */
using System;

namespace DortaRia.Common.DB.Enums
{
    [Flags]
    public enum ZKonditionenOptions : byte
    {
        Default = 0x00,
        DoNotPrintNotEditable = 0x01,
        DoNotPrintSelected = 0x02,
        AllowReceivedAmountToDifferFromDueAmount = 0x04
    }
}
