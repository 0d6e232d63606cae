using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using MvvmCross.ViewModels;
using DortaRia.Core.ViewContracts.Data;

namespace DortaRia.Core.ViewModels
{
    /// <summary>
    /// Per product of the trip: how much the open orders still need against what is on board, as
    /// shown in the load bars of the tour and order screens.
    /// </summary>
    public class ProductLoadStatusViewModel : MvxNotifyPropertyChanged
    {
        public ObservableCollection<ProductLoadStatus> Items { get; } = new ObservableCollection<ProductLoadStatus>();

        public bool IsVisible => Items.Count > 0;

        /// <summary>
        /// Rebuilds the bars from the open orders of the given stops; text lines and loadings are
        /// left out. The loaded amount is the stock on board the product lines report.
        /// </summary>
        public void Refresh(IEnumerable<TourPosition> tourPositions)
        {
            var openProducts = tourPositions
                .Where(tp => !tp.Closed && !tp.IsJumpOver && !tp.IsLoading)
                .SelectMany(tp => tp.Products ?? new ObservableCollection<Product>())
                .Where(p => !p.IsTextProduct && !p.Sold);

            Items.Clear();
            foreach (var group in openProducts.GroupBy(p => p.ProductId))
            {
                Items.Add(new ProductLoadStatus
                {
                    Product = group.First(),
                    NumberOfOrdersLeft = group.Select(p => p.OrderOrLoadingId).Distinct().Count(),
                    AmountRequired = group.Sum(p => (double)p.PlannedAmount),
                    AmountLoaded = group.Max(p => p.StockAmount)
                });
            }
            RaisePropertyChanged(nameof(IsVisible));
        }
    }
}
