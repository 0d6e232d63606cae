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
    StockReconciliation
}
