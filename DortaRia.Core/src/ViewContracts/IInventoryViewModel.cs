using MvvmCross.Commands;
using DortaRia.Core.Tasking;
using static DortaRia.Core.Tasking.TaskUi;

namespace DortaRia.Core.ViewContracts
{
    /// <summary>
    /// Represents the view model for an inventory view in the DortaRia.Core.ViewContracts namespace.
    /// </summary>
    public interface IInventoryViewModel : IViewModel, IViewModelWithChild<IChildViewModel>
    {
        #region Tabs

        /// <summary>
        /// Gets a value indicating whether the products tab is selected.
        /// </summary>
        bool IsProductsTabSelected { get; }

        /// <summary>
        /// Gets a value indicating whether the compartments tab is selected.
        /// </summary>
        bool IsCompartmentsTabSelected { get; }

        /// <summary>
        /// Gets or sets a value indicating whether to show the tab buttons.
        /// </summary>
        bool ShowTabButtons { get; set; }

        #endregion

        #region Other

        /// <summary>
        /// Gets a value indicating whether confirmation should be used.
        /// </summary>
        bool UseConfirmation { get; }

        /// <summary>
        /// Gets a value indicating whether compartment selection should be used.
        /// </summary>
        bool UseCompartmentSelection { get; }

        #endregion

        #region Commands

        /// <summary>
        /// Gets the command to complete the inventory process.
        /// </summary>
        IMvxCommand DoneCommand { get; }

        /// <summary>
        /// Gets the command to select products.
        /// </summary>
        IMvxCommand SelectProductsCommand { get; }

        /// <summary>
        /// Gets the command to select compartments.
        /// </summary>
        IMvxCommand SelectCompartmentsCommand { get; }

        #endregion

        #region Methods

        /// <summary>
        /// Completes the inventory process.
        /// </summary>
        void Done();

        /// <summary>
        /// Checks if there is a pending transaction.
        /// </summary>
        /// <returns>True if there is a pending transaction, otherwise false.</returns>
        bool HasPendingTransaction();

        #endregion
    }
}
