using System.Collections.ObjectModel;
using MvvmCross.Commands;
using DortaRia.Core.ViewContracts.Data;
using DortaRia.Core.ViewContracts.Data.Order;
using DortaRia.Core.ViewContracts.Data.Route;

namespace DortaRia.Core.ViewContracts
{
    /// <summary>
    /// Represents the view model for the products inventory.
    /// </summary>
    public interface IInventoryProductsViewModel : IViewModel, IChildViewModel
    {
        #region Products

        /// <summary>
        /// Gets the products, including some additional information for UI representation.
        /// </summary>
        ObservableCollection<Product> Products { get; set; }

        /// <summary>
        /// Gets the sum of the product prices.
        /// </summary>
        double PriceSum { get; set; }

        /// <summary>
        /// Gets the currency of the inventory.
        /// </summary>
        string Currency { get; set; }

        /// <summary>
        /// Gets the current amount of fuel.
        /// </summary>
        double CurrentAmountofFuel { get; set; }

        /// <summary>
        /// Gets the unit used to measure the current amount of fuel.
        /// </summary>
        string CurrentAmountofFuelUnit { get; set; }

        /// <summary>
        /// Gets the total loaded weight.
        /// </summary>
        double LoadedWeight { get; set; }

        /// <summary>
        /// Gets a value indicating whether the sliding view is to be shown.
        /// </summary>
        bool ShowSlidingView { get; set; }

        /// <summary>
        /// Gets the command to toggle the visibility of the sliding view.
        /// </summary>
        IMvxCommand SlidingViewCommand { get; }

        /// <summary>
        /// Gets the information about the loaded products on the tour.
        /// </summary>
        string TourLoadInfo { get; }

        /// <summary>
        /// Gets a value indicating whether the tour load information is to be shown.
        /// </summary>
        bool ShowTourLoadInfo { get; }

        /// <summary>
        /// Gets a value indicating whether the loaded weight is to be shown.
        /// </summary>
        bool ShowLoadedWeight { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the current loaded quantity is to be shown.
        /// </summary>
        bool ShowCurrentLoaded { get; set; }

        /// <summary>
        /// Gets a value indicating whether the stock allocation information is to be shown.
        /// </summary>
        bool ShowStockAllocationInfo { get; set; }

        /// <summary>
        /// Gets or sets the name to search for in the inventory.
        /// </summary>
        string SearchName { get; set; }

        /// <summary>
        /// Gets or sets the total quantity of loaded products.
        /// </summary>
        double TotalLoadedQuantity { get; set; }

        /// <summary>
        /// Gets or sets the total quantity of unallocated products.
        /// </summary>
        decimal TotalUnallocatedQuantity { get; set; }

        /// <summary>
        /// Gets or sets the unit used to measure the quantity of products.
        /// </summary>
        string ProductUnit { get; set; }

        #endregion
    }
}
