using MvvmCross.Commands;

namespace DortaRia.Core.ViewContracts
{
    /// <summary>
    /// Interface for the OrderProductDetailViewModel.
    /// </summary>
    public interface IOrderProductDetailViewModel : IViewModel , IViewModelWithChild<IChildViewModel>
    {
        #region Tabs

        /// <summary>
        /// Gets a value indicating whether the product tab is selected.
        /// </summary>
        bool IsProductTabSelected { get; }

        /// <summary>
        /// Gets a value indicating whether the compartments tab is selected.
        /// </summary>
        bool IsCompartmentsTabSelected { get; }

        /// <summary>
        /// Gets or sets a value indicating whether to show the tab buttons.
        /// </summary>
        bool ShowTabButtons { get; set; }

        /// <summary>
        /// Gets the command to select the product tab.
        /// </summary>
        IMvxCommand SelectProductCommand { get; }

        /// <summary>
        /// Gets the command to select the compartments tab.
        /// </summary>
        IMvxCommand SelectCompartmentsCommand { get; }

        #endregion

        #region Methods

        /// <summary>
        /// Shows the compartments view.
        /// </summary>
        void ShowCompartments();

        /// <summary>
        /// Handles the done action.
        /// </summary>
        void Done();

        /// <summary>
        /// Cancels the action.
        /// </summary>
        void Cancel();
        #endregion
    }
}
