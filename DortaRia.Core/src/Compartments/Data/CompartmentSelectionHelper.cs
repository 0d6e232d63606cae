namespace DortaRia.Core.Compartments.Data;

/// <summary>
/// Which compartments the compartment views let the driver pick for the selected product.
/// </summary>
public static class CompartmentSelectionHelper
{
    /// <summary>
    /// A compartment already adjusted stays selectable. Loading (and the modes that fill a
    /// compartment) takes an empty compartment or one holding the product while room is left;
    /// the other modes take a compartment holding the product with quantity available.
    /// <paramref name="anyProduct"/> drops the product match.
    /// </summary>
    public static bool IsCompartmentSelectable(Compartment compartment, CompartmentSelectionMode mode, int? selectedProductId, bool hasExistingAdjustment, bool anyProduct)
    {
        if (hasExistingAdjustment)
            return true;
        if (selectedProductId == null)
            return false;

        bool sameProduct = anyProduct || compartment.ProductId == selectedProductId;
        switch (mode)
        {
            case CompartmentSelectionMode.Loading:
            case CompartmentSelectionMode.UnloadCompensation:
            case CompartmentSelectionMode.ProductTransferDestination:
            case CompartmentSelectionMode.ShortHaulDestination:
                return (sameProduct || compartment.QuantityAvailable == 0) && compartment.CompartmentQuantity < compartment.CompartmentSize;
            default:
                return sameProduct && compartment.QuantityAvailable > 0;
        }
    }
}
