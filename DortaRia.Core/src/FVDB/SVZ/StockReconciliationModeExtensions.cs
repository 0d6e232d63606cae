using DortaRia.Core.FVDB.SVZ;

namespace DortaRia.Core
{
    public static class StockReconciliationModeExtensions
    {
        /// <summary>The inventory screens offer the stock reconciliation in either inventory mode.</summary>
        public static bool AvailableAtInventory(this StockReconciliationMode mode) =>
            mode.HasFlag(StockReconciliationMode.AtInventory) || mode.HasFlag(StockReconciliationMode.AtInventoryWhenTourIsOpen);
    }
}
