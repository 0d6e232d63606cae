/*
 * Uint bit flags selecting print outputs. The uint base lets WithoutUserConfirmation use the top
 * bit 0x80000000 and combine with any of them, e.g. 0x1|0x80000000.
 */
using System;

namespace DortaRia.Core.FVDB.DBEnum;

[Flags]
public enum PrintSelect : uint
{
    None = 0,
    Sammelabrechnung = 0x00000001,
    Verkaufsprotokoll = 0x00000002,
    Befoerderungspapier = 0x00000004,
    TourPapiere = 0x00000008,
    CashBalance = 0x00000010,
    LoadingReceipt = 0x00000020,
    LoadPlan = 0x00000040,
    WithoutUserConfirmation  =0x80000000
}
