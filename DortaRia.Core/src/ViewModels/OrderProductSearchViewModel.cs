/*
 * Loads every searchable product once into a private list and gives each one its on-board display,
 * whether the tour position already holds it, and the Select callback. The visible Products list
 * is rebuilt from that list whenever the search text or a filter's Selected state changes. A tap
 * runs Select, which hands the product either to the caller's action from the view parameters or
 * to the order product view model found in the work context. Unload books on-board quantities onto
 * that same order view model. Each completed path ends in Dispose, called directly or passed on as
 * a callback.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using MvvmCross.Commands;
using Dortaria.TextMessage;
using DortaRia.Core.FVDB.Artikel;
using DortaRia.Core.FVDB.SVZ;
using DortaRia.Core.Tour;
using DortaRia.Core.ViewContracts;
using DortaRia.Core.ViewContracts.Data;
using DortaRia.Core.Work;
using DortaRia.Mobile.Ppcc.Core.Configuration;

namespace DortaRia.Core.ViewModels
{
    /// <summary>
    /// Searches a product by number or name, narrowed by quick filters (liquid, packaged, empties,
    /// on board). A tapped product goes to the caller's result action when one was passed;
    /// otherwise it is added to the open order. From a customer, the whole stock on board or only
    /// its empties can be unloaded onto the order.
    /// </summary>
    public class OrderProductSearchViewModel : DortaRiaBaseViewModel, IOrderProductSearchViewModel
    {
        /// <summary>
        /// Caps the Products list. With 250 matches, only the first 200 are shown and
        /// SearchResultsInformation carries the too-many message.
        /// </summary>
        private const int MaxShownProducts = 200;

        private readonly IWorkContext _workContext;
        /// <summary>
        /// Filled only by the constructor. Products is always a filtered, capped view of it, while
        /// Unload reads it directly, so unloading ignores the current search text and filters.
        /// </summary>
        private readonly List<SearchProduct> _allProducts = new List<SearchProduct>();
        private string _searchName;
        private string _searchResultsInformation;

        public OrderProductSearchViewModel()
        {
            // Without a work context the view model stays empty: no products are loaded and
            // Filters keeps its empty initial collection.
            if (!UI.IsWorkContextInitialized(out _workContext))
            {
                return;
            }

            // Any type other than SelectProduct counts as adding, including the default AddProduct
            // and AddNonLiquidProduct.
            var searchType = _workContext.TakeViewParameterOrDefault(ViewParameter.ProductSearchType, ProductSearchType.AddProduct);
            IsAddingProduct = searchType != ProductSearchType.SelectProduct;
            // When this action is set, Select hands tapped products to it instead of to the order.
            SelectProductAction = _workContext.TakeViewParameterOrDefault<Action<SearchProduct>>(ViewParameterNotSerialized.ProductSearchResultAction);

            // The tour position is optional; without it, IsOsrOrder and IsLoading are false and no
            // product is marked as already selected.
            var tourPosition = _workContext.GetViewParameterOrDefault<TourPosition>(ViewParameter.TourPosition);
            IsOsrOrder = tourPosition?.IsOsr == true;
            IsLoading = tourPosition?.IsLoading == true;
            InventoryManagementDisabled = _workContext.DB.svz.DepotVersionOptions.HasFlag(DepotVersionOptions.InventoryManagementDisabled);
            RegisterIsUsed = Config.Settings?.MeasurementSystemList.AnyRegisterIsUsed() == true;

            // Only the AddNonLiquidProduct search type restricts the load to non-liquid products.
            foreach (var product in new ArtikelDB().LoadSearchProducts(onlyNonLiquid: searchType == ProductSearchType.AddNonLiquidProduct))
            {
                // On-board amounts are shown only when inventory management is on and the product
                // keeps stock.
                product.ShowInventoryAmount = !InventoryManagementDisabled && !product.NoStock;
                // Marks products already on the tour position, matched by product id.
                product.AlreadySelected = tourPosition?.Products.Any(p => p.ProductId == product.Id) == true;
                // Each product carries the callback, so its own tap reaches Select.
                product.SelectProductAction = Select;
                product.ViewIsClosing = ViewIsNotClosing;
                _allProducts.Add(product);
            }

            // The liquid and non-liquid filters share the State category; the empties and on-board
            // filters have no category.
            Filters = new ObservableCollection<SearchProductFilter>
            {
                new SearchProductFilter { Icon = SearchProductFilter.FilterIcon.LiquidProduct, MutuallyExclusiveCateg = SearchProductFilter.FilterCategory.State, FilterFunc = p => p.IsLiquid },
                new SearchProductFilter { Icon = SearchProductFilter.FilterIcon.NonLiquidProduct, MutuallyExclusiveCateg = SearchProductFilter.FilterCategory.State, FilterFunc = p => !p.IsLiquid },
                new SearchProductFilter { Icon = SearchProductFilter.FilterIcon.Empties, FilterFunc = p => p.IsEmpties },
                new SearchProductFilter { Icon = SearchProductFilter.FilterIcon.LoadedProduct, FilterFunc = p => p.InventoryAmount > 0 },
            };
            foreach (var filter in Filters)
            {
                // Every Selected change raised by a filter reruns the search, so
                // ClearFiltersCommand can rebuild the list once per cleared filter.
                filter.PropertyChanged += (_, args) =>
                {
                    if (args.PropertyName == nameof(SearchProductFilter.Selected))
                    {
                        UpdateProducts();
                    }
                };
            }

            // First fill with no text and no filter, which shows the first 200 products in load
            // order.
            UpdateProducts();
        }

        public string SearchName
        {
            get => _searchName;
            set
            {
                _searchName = value;
                RaisePropertyChanged(nameof(SearchName));
                // Each change of the text reruns the whole search over all products.
                UpdateProducts();
            }
        }

        public Action<SearchProduct> SelectProductAction { get; set; }

        public ObservableCollection<SearchProductFilter> Filters { get; set; } = new ObservableCollection<SearchProductFilter>();

        /// <summary>
        /// Computed on read and has no setter of its own, so UpdateProducts raises its change after
        /// each rebuild.
        /// </summary>
        public bool AnyFilterSelected => Filters.Any(f => f.Selected);

        /// <summary>
        /// A new command is built on every read of this property.
        /// </summary>
        public IMvxCommand ClearFiltersCommand => new MvxCommand(() =>
        {
            foreach (var filter in Filters)
            {
                filter.Selected = false;
            }
        });

        public ObservableCollection<SearchProduct> Products { get; set; } = new ObservableCollection<SearchProduct>();

        public bool IsLoading { get; }

        public bool IsOsrOrder { get; }

        public bool IsAddingProduct { get; }

        public bool InventoryManagementDisabled { get; }

        public bool RegisterIsUsed { get; set; }

        public string SearchResultsInformation
        {
            get => _searchResultsInformation;
            set => SetProperty(ref _searchResultsInformation, value);
        }

        /// <summary>
        /// A product is shown when it matches the search text and every selected filter.
        /// </summary>
        private void UpdateProducts()
        {
            // Case-insensitive substring match on number or name, and blank or whitespace text
            // matches everything. A null Nr or Name yields a null index, and null >= 0 is false,
            // so that field simply does not match. Example: the text "ola" matches the name "Cola"
            // at index 1.
            var matches = _allProducts
                .Where(p => string.IsNullOrWhiteSpace(_searchName)
                            || p.Nr?.IndexOf(_searchName, StringComparison.OrdinalIgnoreCase) >= 0
                            || p.Name?.IndexOf(_searchName, StringComparison.OrdinalIgnoreCase) >= 0)
                .Where(p => Filters.Where(f => f.Selected).All(f => f.FilterFunc(p)))
                .ToList();

            // The same collection is cleared and refilled rather than replaced, so bindings keep
            // their source.
            Products.Clear();
            foreach (var product in matches.Take(MaxShownProducts))
            {
                Products.Add(product);
            }
            // The message is formatted with the cap; exactly 200 matches show no message.
            SearchResultsInformation = matches.Count > MaxShownProducts
                ? string.Format(TextMsgNg.LocationSearchResults_TooMany, MaxShownProducts)
                : null;
            RaisePropertyChanged(nameof(AnyFilterSelected));
        }

        /// <summary>
        /// Read from the view parameters on each use. It may be null, in which case choosing and
        /// unloading do nothing.
        /// </summary>
        private IOrderProductViewModel OrderProductViewModel =>
            _workContext.GetViewParameterOrDefault<IOrderProductViewModel>(ViewParameterNotSerialized.OrderProductViewModel);

        private void Select(SearchProduct product)
        {
            // The caller's action takes precedence: the product goes to it and the view model is
            // disposed at once.
            if (SelectProductAction != null)
            {
                SelectProductAction(product);
                Dispose();
                return;
            }

            // Otherwise the product is chosen on the order together with any preselected tank
            // number. Dispose is handed over as the callback rather than called here.
            OrderProductViewModel?.ChooseArticle(product.Id, product.Nr, null, _workContext.TakeViewParameterOrDefault<int>(ViewParameter.PreSelectedTankNr), product.CompanyId, null, Dispose);
        }

        public void UnloadEmpties() => Unload(p => p.IsEmpties);

        /// <summary>
        /// Unloads everything on board, not only empties.
        /// </summary>
        public void UnloadAll() => Unload(p => true);

        /// <summary>
        /// Books the on-board quantity of each matching product onto the order.
        /// </summary>
        private void Unload(Func<SearchProduct, bool> which)
        {
            var orderProducts = OrderProductViewModel;
            // Without an order view model nothing is booked and Dispose is not called.
            if (orderProducts == null)
            {
                return;
            }
            // Only products with a positive on-board amount are booked, each with that amount; for
            // example, 12 crates on board are passed as 12.
            foreach (var product in _allProducts.Where(p => p.InventoryAmount > 0 && which(p)))
            {
                orderProducts.UpdateProductByQuickEditProduct(product.Id, product.InventoryAmount);
            }
            Dispose();
        }

        public void SetPresetForRegister(SearchProduct product)
        {
            // Disposal is left to the shared tour logic, which receives Dispose as its callback.
            CommonTourLogic.SetPresetForRegister(product.Id, _workContext, Dispose);
        }
    }
}
