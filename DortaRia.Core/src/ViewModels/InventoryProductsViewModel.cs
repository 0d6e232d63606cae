/*
 * Shows the products loaded for inventory, with a header summary of tour load info, loaded weight,
 * fuel on board and, if enabled, stock allocation totals. The constructor reads the tour and
 * settings once from the work context. Each ViewResumed reloads the list, corrects stock for
 * allocations, recomputes the header figures and notifies the view. Setting SearchName filters the
 * visible list from the last loaded set, so ViewResumed must run before any search.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using MvvmCross.Commands;
using DortaRia.Core.FVDB.Tour;
using DortaRia.Core.MultiplatformClasses;
using DortaRia.Core.RestModels;
using DortaRia.Core.Utils;
using DortaRia.Core.Utils.Extensions;
using DortaRia.Core.Work;
using DortaRia.Core.Work.Helper;
using DortaRia.Core.ViewContracts;
using DortaRia.Core.ViewContracts.Data;
using DortaRia.Core.ViewContracts.Services;
using DortaRia.Core.ViewContracts.Services.ModalSheetMessage;
using DortaRia.Core.FVDB.SVZ;

namespace DortaRia.Core.ViewModels
{
    using Tour = DortaRia.Core.ViewContracts.Data.Tour;

    public class InventoryProductsViewModel : DortaRiaBaseViewModel, IInventoryProductsViewModel
    {
        /// <summary>
        /// Full unfiltered set from the last resume; the search filter always reads from here,
        /// never from Products.
        /// </summary>
        private List<Product> _allProducts;
        private bool _showSlidingView;
        private ObservableCollection<Product> _filteredProducts;
        private string _searchName;
        private bool _searchAreaVisible;
        private readonly IWorkContext _workContext;

        public double PriceSum { get; set; }

        public string Currency { get; set; }

        public double LoadedWeight { get; set; }

        public double CurrentAmountofFuel { get; set; }

        public string CurrentAmountofFuelUnit { get; set; }

        public string TourLoadInfo { get; }

        public bool ShowTourLoadInfo => !string.IsNullOrEmpty(TourLoadInfo);

        public bool ShowLoadedWeight { get; set; }

        public bool ShowCurrentLoaded { get; set; }

        public bool ShowStockAllocationInfo { get; set; }

        public int SummaryWeightSum { get; set; }

        public double TotalLoadedQuantity { get; set; }

        public decimal TotalUnallocatedQuantity { get; set; }

        public string ProductUnit { get; set; }

        /// <summary>
        /// Each read creates a new command; executing it toggles the sliding summary panel.
        /// </summary>
        public IMvxCommand SlidingViewCommand => new MvxCommand(() => ShowSlidingView = !ShowSlidingView);

        public bool ShowSlidingView
        {
            get => _showSlidingView;
            set
            {
                _showSlidingView = value;
                RaisePropertyChanged(() => ShowSlidingView);
            }
        }

        public ObservableCollection<Product> Products
        {
            get => _filteredProducts;
            set
            {
                _filteredProducts = value;
                RaisePropertyChanged(() => Products);
            }
        }

        public string SearchName
        {
            get => _searchName;
            set
            {
                _searchName = value;
                RaisePropertyChanged(() => SearchName);
                // Filtering runs on every change, so each keystroke rebuilds the visible list.
                UpdateProductList();
            }
        }

        public bool SearchAreaVisible
        {
            get => _searchAreaVisible;
            set
            {
                _searchAreaVisible = value;
                RaisePropertyChanged(() => SearchAreaVisible);
            }
        }

        public InventoryProductsViewModel()
        {
            // If no work context is available, construction stops here, leaving TourLoadInfo null
            // and the sliding view and search area hidden.
            if (!UI.IsWorkContextInitialized(out _workContext))
                return;

            var tour = ViewParameterHelpers.GetViewParameterOrDefault<Tour>(_workContext, ViewParameter.Tour);
            if (tour != null)
            {
                TourLoadInfo = tour.LoadInfo;
            }

            // The sliding panel starts open only when there is tour load info to show.
            ShowSlidingView = ShowTourLoadInfo;
            SearchAreaVisible = SvzHelpers.IsQuickEditEnabled(_workContext.DB.svz);
        }

        public IViewModelWithChild Parent { get; set; }

        public void ViewResumed()
        {
            // Reloads on every resume so the list reflects stock changes made on other screens.
            _allProducts = DBLoader.LoadInventoryProducts(true, 0);
            _allProducts.SetSequenceNumbers();
            Products = new UiSafeObservableCollection<Product>(_allProducts);
            RaisePropertyChanged(() => Products);

            if (_workContext.DB.svz.UseStockAllocation)
            {
                // Allocation figures apply only to a non-empty, entirely non-liquid inventory; any
                // liquid product skips this block.
                if (_allProducts.Count > 0 && !_allProducts.Any(p => p.IsLiquid))
                {
                    // Stock allocation mode (non-liquid products only)
                    ShowStockAllocationInfo = true;

                    var nonEmptyWtaProducts = _allProducts.Where(p => !p.IsEmptyProduct);
                    // Totals are taken before the per-product reduction below, so unallocated =
                    // raw loaded sum minus all allocations, e.g. 50 loaded and 20 allocated gives
                    // 30.
                    TotalLoadedQuantity = nonEmptyWtaProducts.Sum(p => p.StockAmount);
                    TotalUnallocatedQuantity = (decimal)TotalLoadedQuantity
                        - AllocatedStockDb.GetTotalAllocatedQuantity();
                    // The unit shown with the totals is taken from the first product only.
                    ProductUnit = _allProducts.First().ProductUnit;

                    // Adjust displayed quantities for allocated stock
                    var allocatedStocks = AllocatedStockDb.GetAllocatedStocks(true);
                    foreach (var product in Products)
                    {
                        int idx = allocatedStocks.FirstIndexOf(x => x.productId == product.ProductId);
                        if (idx >= 0)
                        {
                            // Displayed stock drops by the allocated quantity and is clamped at
                            // zero, e.g. 10 in stock with 4 allocated shows 6, with 12 allocated
                            // shows 0.
                            product.StockAmount -= (double)allocatedStocks[idx].quantity;
                            if (product.StockAmount < 0)
                                product.StockAmount = 0;
                        }
                    }
                }
            }

           
            // Liquid stock is summed per unit and the unit with the largest sum wins, e.g. 500
            // litres and 200 kilograms report 500 litres.
            var fuel = Products
                .Where(p => p.IsLiquid)
                .GroupBy(p => p.ProductUnit)
                .Select(g => new {
                    Key = g.Key,
                    Sum = g.Sum(p => p.StockAmount)
                })
                .OrderByDescending(g => g.Sum)
                .FirstOrDefault();

            // With no liquid products on board (all unloaded) no fuel is on board any more.
            if (fuel != null)
            {
                CurrentAmountofFuel = fuel.Sum;
                CurrentAmountofFuelUnit = fuel.Key;
            }
            else
                CurrentAmountofFuel = 0;

            // Uses stock amounts after any allocation reduction, so allocated goods add no weight.
            LoadedWeight = Products.Sum(p => p.StockAmount * p.Weight);
            ShowLoadedWeight = LoadedWeight > 0;
            ShowCurrentLoaded = CurrentAmountofFuel > 0;

            var data = new List<bool> { ShowTourLoadInfo, ShowLoadedWeight || ShowStockAllocationInfo, ShowCurrentLoaded };
            // Counts how many summary sections are visible, e.g. tour info and fuel but no weight
            // gives 2.
            SummaryWeightSum = data.Count(i => i);
            // The header's figures are plain properties: a resumed screen is told they changed.
            RaiseAllPropertiesChanged();
        }

        private void UpdateProductList()
        {
            // Rebuilds in place rather than replacing the collection, so bound views see item
            // changes on the same instance.
            Products.Clear();
            bool hasSearchName = !string.IsNullOrWhiteSpace(SearchName);

            foreach (var product in _allProducts)
            {
                // A name matches when it contains the search text anywhere, ignoring case.
                bool matchesName = hasSearchName && product.Name.IndexOf(SearchName, StringComparison.OrdinalIgnoreCase) != -1;
                // The product number is tried only when the name did not match, and must start
                // with the search text, e.g. "ab" matches number "AB12".
                bool matchesProductNumber = hasSearchName && !matchesName && product.ProductNumber.StartsWith(SearchName, StringComparison.OrdinalIgnoreCase);

                // Empty or whitespace search text shows every product.
                if (!hasSearchName || matchesName || matchesProductNumber)
                {
                    Products.Add(product);
                }
            }
        }
        public void ViewPaused()
        {
        }

        public void ClearEvents()
        {
        }
    }
}
