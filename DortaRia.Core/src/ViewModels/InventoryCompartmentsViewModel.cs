using System.Collections.Generic;
using System.Linq;
using DortaRia.Core.Compartments;
using DortaRia.Core.Compartments.Data;
using DortaRia.Core.DispoInfo;
using DortaRia.Core.FVDB.SVZ;
using DortaRia.Core.MultiplatformClasses;
using DortaRia.Core.Utils;
using DortaRia.Core.ViewContracts;
using DortaRia.Core.ViewContracts.Data;

namespace DortaRia.Core.ViewModels
{
    /// <summary>
    /// Compartments tab of the inventory: the truck's and trailers' compartments with their
    /// contents. From here product is moved between compartments, trailers attached or detached and
    /// the compartment data reloaded. Tapping a compartment shows its product.
    /// </summary>
    public class InventoryCompartmentsViewModel : DortaRiaBaseViewModel, IInventoryCompartmentsViewModel
    {
        private readonly IWorkContext _workContext;
        private CompartmentInfo _compartmentInfo;
        private Compartment _selectedCompartment;
        private Product _selectableProduct;

        public InventoryCompartmentsViewModel()
        {
            if (!UI.IsWorkContextInitialized(out _workContext))
            {
                return;
            }
            RefreshCompartmentData();
        }

        public List<Product> Products { get; set; } = new List<Product>();

        public CompartmentInfo CompartmentInfo => _compartmentInfo;

        public CompartmentHolder CompartmentHolderTruck => _compartmentInfo?.Truck;

        public List<CompartmentHolder> CompartmentHolderList => _compartmentInfo?.Trailers ?? new List<CompartmentHolder>();

        public CompartmentSelectionMode SelectionMode { get; set; } = CompartmentSelectionMode.Inventory;

        public Compartment SelectedCompartment
        {
            get => _selectedCompartment;
            set
            {
                _selectedCompartment = value;
                RaisePropertyChanged(nameof(SelectedCompartment));
                RaisePropertyChanged(nameof(SelectedProduct));
            }
        }

        /// <summary>
        /// The stock product held by the selected compartment.
        /// </summary>
        public Product SelectedProduct => SelectedCompartment == null ? null : Products.FirstOrDefault(p => p.ProductId == SelectedCompartment.ProductId);

        /// <summary>
        /// The product a caller wants placed; the compartments that fit it are highlighted.
        /// </summary>
        public Product SelectableProduct
        {
            get => _selectableProduct;
            set => SetProperty(ref _selectableProduct, value);
        }

        public bool UseCompartmentSelection => (Parent as IInventoryViewModel)?.UseCompartmentSelection == true;

        public bool EnforcePlannedProductsForOsr => _workContext?.DB.svz.EnforcePlannedProducts.HasFlag(DBEnum.EnforcePlannedProducts.OSR) == true;

        /// <summary>
        /// Opens the product transfer between compartments of the given kind.
        /// </summary>
        public void DoCompartmentTransfer(TransferType transferType = TransferType.LineFlush)
        {
            if (HasPendingTransaction())
            {
                return;
            }
            _workContext.ViewParameters[ViewParameter.TransferType] = transferType;
            if (SelectedCompartment != null)
            {
                _workContext.ViewParameters[ViewParameter.SelectedCompartment] = SelectedCompartment;
            }
            UI.ShowViewModel<IInventoryProductTransferViewModel>();
        }

        /// <summary>
        /// Reads compartments and stock from the database again.
        /// </summary>
        public void RefreshCompartmentData()
        {
            _compartmentInfo = CompartmentDb.LoadInventoryCompartments();
            _workContext.CompartmentInfoAtTourPositionStart = _compartmentInfo;
            Products = DBLoader.LoadInventoryProducts(true, 0);
            if (_selectedCompartment != null)
            {
                _selectedCompartment = _compartmentInfo?.GetCompartment(_selectedCompartment.VehicleId, _selectedCompartment.Id);
            }
            UI.RunOnUiThread(RaiseAllPropertiesChanged);
        }

        // The trailer selection waits on a dialog, so it runs off the UI thread the menu calls from.
        public void AddTrailer() => System.Threading.Tasks.Task.Run(() =>
        {
            if (!HasPendingTransaction())
            {
                new TrailerSelectionHelper(_workContext).AddTrailer();
                RefreshCompartmentData();
            }
        });

        public void RemoveTrailer() => System.Threading.Tasks.Task.Run(() =>
        {
            if (!HasPendingTransaction())
            {
                new TrailerSelectionHelper(_workContext).RemoveTrailer();
                RefreshCompartmentData();
            }
        });

        /// <summary>
        /// True (and the driver told) while a compartment transaction is unfinished.
        /// </summary>
        public bool HasPendingTransaction() => (Parent as IInventoryViewModel)?.HasPendingTransaction()
                                               ?? new TrailerSelectionHelper(_workContext, reloadListAfterQuittingCompartment: false).HasPendingTransaction();

        public void Cancel()
        {
            (Parent as System.IDisposable)?.Dispose();
        }

        public IViewModelWithChild Parent { get; set; }

        public void ViewResumed()
        {
            RefreshCompartmentData();
        }

        public void ViewPaused()
        {
        }

        public void ClearEvents()
        {
        }
    }
}
