using System;
using System.Collections.ObjectModel;
using MvvmCross.Commands;
using MvvmCross.WeakSubscription;
using DortaRia.Core.ViewContracts.Data;

namespace DortaRia.Core.ViewContracts
{
    /// <summary>
    /// Represents the view model for searching order products.
    /// </summary>
    public interface IOrderProductSearchViewModel : IViewModel
    {
        #region Search

        /// <summary>
        /// Gets or sets the name to search for.
        /// </summary>
        string SearchName { get; set; }

        /// <summary>
        /// Gets or sets the action to be performed when a product is selected.
        /// </summary>
        Action<SearchProduct> SelectProductAction { get; set; }

        #endregion

        #region Filters

        /// <summary>
        /// Gets or sets the collection of search product filters.
        /// </summary>
        ObservableCollection<SearchProductFilter> Filters { get; set; }
        /// <summary>
        /// Gets a value indicating whether any entry in Filters is selected. It has no setter, so
        /// views can only read it; an implementation must raise a change notification for it
        /// whenever a filter's selection changes or the Filters collection is replaced.
        /// </summary>
        bool AnyFilterSelected { get; }
        /// <summary>
        /// Gets the command that clears the filter selection. Paired with AnyFilterSelected, a view
        /// can enable this action only while at least one filter is selected.
        /// </summary>
        IMvxCommand ClearFiltersCommand { get; }

        #endregion

        #region Products


        /// <summary>
        /// Gets or sets the collection of products.
        /// </summary>
        ObservableCollection<SearchProduct> Products { get; set; }
        /// <summary>
        /// Gets a value indicating whether the view model is currently loading.
        /// </summary>
        bool IsLoading { get; }

        #endregion

        #region Other

        /// <summary>
        /// Gets a value indicating whether the order is an OSR order.
        /// </summary>
        bool IsOsrOrder { get; }

        /// <summary>
        /// Gets a value indicating whether a product is being added.
        /// </summary>
        bool IsAddingProduct { get; }

        /// <summary>
        /// Gets a value indicating whether inventory management is disabled.
        /// </summary>
        bool InventoryManagementDisabled { get; }

        /// <summary>
        /// Gets or sets a value indicating whether the register is being used.
        /// </summary>
        bool RegisterIsUsed { get; set; }

        /// <summary>
        /// Gets or sets the search results information.
        /// </summary>
        string SearchResultsInformation { get; set; }

        #endregion

        #region Methods

        /// <summary>
        /// Unloads empty products.
        /// </summary>
        void UnloadEmpties();

        /// <summary>
        /// Unloads all products.
        /// </summary>
        void UnloadAll();

        /// <summary>
        /// Sets the preset for the register.
        /// </summary>
        /// <param name="product">The product to use as the preset.</param>
        void SetPresetForRegister(SearchProduct product);

        #endregion
        
    }
}
