using MvvmCross.Commands;
using DortaRia.Core.Utils;
using DortaRia.Core.ViewContracts.Data;
using DortaRia.Core.ViewContracts.Data.Order;
using DortaRia.Core.ViewContracts.Utils;

namespace DortaRia.Core.ViewContracts
{
    /// <summary>
    /// Represents the view model for adjusting the quantity of an order.
    /// </summary>
    public interface IOrderAdjustmentViewModel : IViewModel, IPlayButtonLayout
    {
        /// <summary>
        /// Gets the product associated with the order.
        /// </summary>
        Product Product { get; }

        /// <summary>
        /// Gets the loaded quantity of the product.
        /// </summary>
        decimal LoadedQuantity { get; }

        /// <summary>
        /// Gets the allocated quantity of the product.
        /// </summary>
        decimal AllocatedQuantity { get; }

        /// <summary>
        /// Gets or sets the search name for filtering orders.
        /// </summary>
        string SearchName { get; set; }

        /// <summary>
        /// Gets the collection of orders.
        /// </summary>
        UiSafeObservableCollection<OrderWithAllocatedQuantity> Orders { get; }

        /// <summary>
        /// Gets the command to add an order.
        /// </summary>
        IMvxCommand AddOrderCommand { get; }

        /// <summary>
        /// Gets a value indicating whether adding an order is enabled.
        /// </summary>
        bool IsAddOrderEnabled { get; }

        /// <summary>
        /// Cancels the order adjustment.
        /// </summary>
        void Cancel();
    }
}
