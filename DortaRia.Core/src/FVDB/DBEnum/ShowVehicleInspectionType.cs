/*
 * Bit flags for inspection points 1, 2, 4 and 8, combinable with
 * DontShowLogoutOrDetachTrailerOption at 0x400. Never is 0, and Inventory is a second name for
 * AtInventory.
 */
using System;


namespace DortaRia.Core.FVDB.DBEnum
{
    [Flags]
    public enum ShowVehicleInspectionType
    {
        Never = 0x0000,
        AtInventory =   0x0001,
        AtAddingTrailer = 0x0002,
        AtStartOfFirstTripInSession = 0x0004,
        AtEndOfLoading = 0x0008,
        DontShowLogoutOrDetachTrailerOption = 0x0400,
        // The name the inventory screens use.
        Inventory = AtInventory
    }
}
