using System;
using System.Linq;
using MvvmCross.Commands;
using DortaRia.Core.FVDB.Tour;
using DortaRia.Core.MultiplatformClasses;
using DortaRia.Core.Utils;
using DortaRia.Core.ViewContracts;
using DortaRia.Core.ViewContracts.Data;

namespace DortaRia.Core.ViewModels
{
    /// <summary>
    /// Distributes the loaded quantity of a product over orders of the trip: each order gets an
    /// allocated quantity, and further customers can be added while loaded quantity is left. The
    /// play button keeps the allocation in the work context, where the sale later takes it from, and
    /// stores it as allocated stock (tAllocatedStock).
    /// </summary>
    public class OrderAdjustmentViewModel : DortaRiaBaseViewModel, IOrderAdjustmentViewModel
    {
        private readonly IWorkContext _workContext;
        private readonly System.Collections.Generic.List<OrderWithAllocatedQuantity> _addedOrders = new System.Collections.Generic.List<OrderWithAllocatedQuantity>();
        private string _searchName;

        public OrderAdjustmentViewModel()
        {
            if (!UI.IsWorkContextInitialized(out _workContext))
            {
                return;
            }

            Product = _workContext.GetViewParameterOrDefault<Product>(ViewParameter.OrderAdjustmentProduct);
            LoadedQuantity = _workContext.GetViewParameterOrDefault<decimal>(ViewParameter.OrderAdjustmentQuantity);
            _workContext.OrdersWithAllocatedQuantity ??= new System.Collections.Generic.List<OrderWithAllocatedQuantity>();
            foreach (var order in _workContext.OrdersWithAllocatedQuantity.Where(o => o.ProductId == Product?.ProductId))
            {
                Watch(order);
            }
            Filter();
        }

        public Product Product { get; }

        public decimal LoadedQuantity { get; }

        public decimal AllocatedQuantity => AllOrders.Sum(o => o.Quantity);

        private System.Collections.Generic.IEnumerable<OrderWithAllocatedQuantity> AllOrders =>
            _workContext.OrdersWithAllocatedQuantity.Where(o => o.ProductId == Product?.ProductId);

        public string SearchName
        {
            get => _searchName;
            set
            {
                _searchName = value;
                RaisePropertyChanged(nameof(SearchName));
                Filter();
            }
        }

        public UiSafeObservableCollection<OrderWithAllocatedQuantity> Orders { get; } = new UiSafeObservableCollection<OrderWithAllocatedQuantity>();

        private void Filter()
        {
            Orders.Clear();
            foreach (var order in AllOrders.Where(o => string.IsNullOrWhiteSpace(_searchName)
                         || o.Name?.IndexOf(_searchName, StringComparison.OrdinalIgnoreCase) >= 0
                         || o.OrderNumber?.IndexOf(_searchName, StringComparison.OrdinalIgnoreCase) >= 0))
            {
                Orders.Add(order);
            }
        }

        private void Watch(OrderWithAllocatedQuantity order)
        {
            order.Initialize();
            order.PropertyChanged += (_, args) =>
            {
                if (args.PropertyName == nameof(OrderWithAllocatedQuantity.Quantity))
                {
                    RaiseQuantitiesChanged();
                }
            };
        }

        private void RaiseQuantitiesChanged()
        {
            RaisePropertyChanged(nameof(AllocatedQuantity));
            RaisePropertyChanged(nameof(IsAddOrderEnabled));
            RaisePropertyChanged(nameof(IsPlayButtonEnabled));
        }

        public IMvxCommand AddOrderCommand => new MvxCommand(AddOrder, () => IsAddOrderEnabled);

        public bool IsAddOrderEnabled => Product != null && AllocatedQuantity < LoadedQuantity;

        /// <summary>
        /// The customer comes from the location search; it gets what is left of the loaded quantity.
        /// </summary>
        private void AddOrder()
        {
            _workContext.ViewParameters[ViewParameter.OrderActionTyp] = OrderActionTyp.orderAdjustment;
            _workContext.ViewParametersNotSerialized[ViewParameterNotSerialized.LocationSearchVmResult] = new Func<SearchLocation, bool>(location =>
            {
                // The tour's open order of the customer found without the product (what the search lists).
                AddOrder(DBLoader.LoadTourPositions(_workContext.TM.TourID).First(p => !p.IsLoading && !p.Closed && p.DataId == location.Id
                    && p.DataPos == location.Pos && p.Products.All(o => o.ProductId != Product.ProductId)));
                return true;
            });
            UI.ShowViewModel<ILocationSearchViewModel>();
        }

        public OrderWithAllocatedQuantity AddOrder(TourPosition tourPosition)
        {
            var order = new OrderWithAllocatedQuantity(Product, tourPosition)
            {
                Quantity = Math.Max(0, LoadedQuantity - AllocatedQuantity)
            };
            _workContext.OrdersWithAllocatedQuantity.Add(order);
            _addedOrders.Add(order);
            Watch(order);
            Filter();
            RaiseQuantitiesChanged();
            return order;
        }

        /// <summary>
        /// No more than the loaded quantity can be allocated, and every quantity must be valid.
        /// </summary>
        public bool IsPlayButtonEnabled => Product != null && AllocatedQuantity <= LoadedQuantity
                                           && AllOrders.All(o => o.QuantityField == null || o.QuantityField.IsValid);

        public IMvxCommand PlayButtonClickedCommand => new MvxCommandWithWaitDialog(() =>
        {
            AllocatedStockDb.Store(_workContext.TM.TourID, Product, AllOrders);
            Dispose();
        }, () => IsPlayButtonEnabled);

        /// <summary>
        /// Drops the orders added here and puts back the quantities edited here.
        /// </summary>
        public void Cancel()
        {
            _workContext.OrdersWithAllocatedQuantity.RemoveAll(_addedOrders.Contains);
            foreach (var order in AllOrders)
            {
                order.RevertQuantity();
            }
            Dispose();
        }
    }
}
