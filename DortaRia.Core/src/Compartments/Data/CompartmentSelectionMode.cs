namespace DortaRia.Core.Compartments.Data;

/// <summary>
/// Values follow declaration order from 0; reordering changes stored numbers.
/// </summary>
public enum CompartmentSelectionMode
{
    Inventory,
    LoadProduct,
    UnloadProduct,
    ProductTransfer,
    LineTransFer,
    LineFlush,
    StockReconciliation,
    UnloadCompensation,
    VehicleTransfer,
    ProductTransferDestination,
    ShortHaulDestination,
    Multiple,

    // The names the compartment views use: inventory selects nothing, a product transfer moves
    // into a compartment and a line transfer reloads the line into one.
    None = Inventory,
    Loading = LoadProduct,
    Unloading = UnloadProduct,
    TransferToCompartment = ProductTransfer,
    ReloadToCompartment = LineTransFer
}
