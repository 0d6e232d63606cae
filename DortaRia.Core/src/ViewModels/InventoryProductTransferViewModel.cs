/*
 * Hosts the source and destination tabs of a compartment transfer and holds the state both tabs
 * share. The constructor reads the transfer type, loads the inventory compartments and products,
 * and may preselect a source compartment from a view parameter. Every input (source, destination,
 * quantity or meter number) goes through a setter that calls UpdateAdjustments. That method
 * rebuilds the adjustment objects and the remaining and resulting quantities, then tells the child
 * to refresh its play button. The tab commands show the matching child view model, and Dispose
 * removes the transfer type parameter.
 */
using System.Collections.Generic;
using System.Linq;
using MvvmCross.Commands;
using DortaRia.Core.Compartments;
using DortaRia.Core.Compartments.Data;
using DortaRia.Core.DispoInfo;
using DortaRia.Core.MultiplatformClasses;
using DortaRia.Core.ViewContracts;
using DortaRia.Core.ViewContracts.Data;
using DortaRia.Core.Work;
using DortaRia.Mobile.Ppcc.Core.Configuration;

namespace DortaRia.Core.ViewModels
{
    /// <summary>
    /// Moves product from one compartment to another (or flushes the line). The source tab chooses
    /// the compartment and quantity (typed, or received from a register), the destination tab the
    /// target compartment and confirms. This host keeps the transfer both tabs work on: the source
    /// adjustment (product leaving) and the destination adjustment (product arriving).
    /// </summary>
    public class InventoryProductTransferViewModel : ViewModelWithChild<IChildViewModel>, IInventoryProductTransferViewModel
    {
        private enum Tab
        {
            Source,
            Destination
        }

        private readonly IWorkContext _workContext;
        private Tab _tab = Tab.Source;
        private Compartment _source;
        private Compartment _destination;
        private decimal _selectedAdjustment;
        private string _meterSequenceNumber;
        private bool _cancelEnabled = true;
        private bool _showSlidingView;

        public InventoryProductTransferViewModel()
        {
            if (!UI.IsWorkContextInitialized(out _workContext))
            {
                return;
            }

            // Without a transfer type parameter the transfer defaults to TransferFrom. Only
            // LineFlush switches to line mode.
            var transferType = _workContext.GetViewParameterOrDefault<TransferType?>(ViewParameter.TransferType) ?? TransferType.TransferFrom;
            IsLineProductTransfer = transferType == TransferType.LineFlush;
            SelectionMode = IsLineProductTransfer ? CompartmentSelectionMode.LineTransFer : CompartmentSelectionMode.ProductTransfer;

            compartmentInfo = CompartmentDb.LoadInventoryCompartments();
            CompartmentHolderSourceTruck = compartmentInfo?.Truck;
            CompartmentHolderSourceTrailers = compartmentInfo?.Trailers ?? new List<CompartmentHolder>();
            // The destination lists are the same objects as the source lists, so both tabs choose
            // from one set of compartment instances.
            CompartmentHolderDestinationTruck = CompartmentHolderSourceTruck;
            CompartmentHolderDestinationTrailers = CompartmentHolderSourceTrailers;
            Products = DBLoader.LoadInventoryProducts(true, 0);

            // Counts as configured when any measuring system in the settings uses a register. With
            // no settings it is false.
            IsRegisterConfigured = Config.Settings?.MeasurementSystemList.AnyRegisterIsUsed() == true;
            // The meter number is asked for exactly when a register is configured.
            AskForMeterNumber = IsRegisterConfigured;
            // The line product stays unknown until a source compartment is chosen in line mode.
            SelectedLineProduct = ProductOrder.UnknownProduct;

            var preselected = _workContext.TakeViewParameterOrDefault<Compartment>(ViewParameter.SelectedCompartment);
            if (preselected != null)
            {
                // The preselected compartment is swapped for the instance from the loaded
                // inventory, so it is the same object as the entry in the lists. When no such
                // instance is found, the parameter's own object is used.
                CompartmentTransferSource = compartmentInfo?.GetCompartment(preselected.VehicleId, preselected.Id) ?? preselected;
            }
        }

        #region Compartments and products

        public CompartmentInfo compartmentInfo { get; }

        public CompartmentHolder CompartmentHolderSourceTruck { get; set; }

        public List<CompartmentHolder> CompartmentHolderSourceTrailers { get; set; }

        public CompartmentHolder CompartmentHolderDestinationTruck { get; set; }

        public List<CompartmentHolder> CompartmentHolderDestinationTrailers { get; set; }

        public List<Product> Products { get; set; } = new List<Product>();

        public CompartmentSelectionMode SelectionMode { get; set; }

        public bool IsLineProductTransfer { get; }

        public Compartment CompartmentTransferSource
        {
            get => _source;
            set
            {
                _source = value;
                // A source whose product is not among the inventory products leaves
                // SelectedProduct null.
                SelectedProduct = value == null ? null : Products.FirstOrDefault(p => p.ProductId == value.ProductId);
                if (IsLineProductTransfer)
                {
                    // The line holds the product of the compartment it is emptied from.
                    SelectedLineProduct = SelectedProduct ?? ProductOrder.UnknownProduct;
                }
                UpdateAdjustments();
                RaisePropertyChanged(nameof(CompartmentTransferSource));
            }
        }

        public Compartment CompartmentTransferDestination
        {
            get => _destination;
            set
            {
                _destination = value;
                // An empty destination (product id 0), or one whose product is not among the
                // inventory products, takes on the source's product, because the transfer fills it
                // with that product.
                DestinationSelectionProduct = value == null || value.ProductId == 0
                    ? SelectedProduct
                    : Products.FirstOrDefault(p => p.ProductId == value.ProductId) ?? SelectedProduct;
                UpdateAdjustments();
                RaisePropertyChanged(nameof(CompartmentTransferDestination));
            }
        }

        public Product SelectedProduct { get; set; }

        public Product DestinationSelectionProduct { get; set; }

        public Product SelectedLineProduct { get; set; }

        /// <summary>
        /// The quantity moved, positive; it leaves the source and arrives in the destination.
        /// </summary>
        public decimal SelectedAdjustment
        {
            get => _selectedAdjustment;
            set
            {
                _selectedAdjustment = value;
                UpdateAdjustments();
                RaisePropertyChanged(nameof(SelectedAdjustment));
            }
        }

        /// <summary>
        /// The leaving side: a negative quantity on the source that carries the meter number. It is
        /// null when nothing is moved.
        /// </summary>
        public CompartmentAdjustment SourceTransferAdjustment { get; set; }

        public List<CompartmentAdjustment> CompartmentAdjustments { get; set; } = new List<CompartmentAdjustment>();

        /// <summary>
        /// CompartmentAdjustments only ever holds the destination's entry. So this is that entry,
        /// or null when there is no destination or no transfer yet.
        /// </summary>
        public CompartmentAdjustment ExistingAdjustment =>
            CompartmentAdjustments.FirstOrDefault(a => _destination != null && a.CompartmentId == _destination.Id && a.VehicleId == _destination.VehicleId);

        public decimal RemainingAmount { get; set; }

        public decimal AmountAfterTransfer { get; set; }

        private void UpdateAdjustments()
        {
            // Rebuilt from nothing on each call, so no earlier adjustment survives a change of
            // source, destination, quantity or meter number.
            CompartmentAdjustments = new List<CompartmentAdjustment>();
            SourceTransferAdjustment = null;
            // Nothing is booked without a source and a positive quantity. The remaining and
            // resulting amounts below are still updated.
            if (_source != null && _selectedAdjustment > 0)
            {
                SourceTransferAdjustment = new CompartmentAdjustment
                {
                    VehicleId = _source.VehicleId,
                    CompartmentId = _source.Id,
                    QuantityChange = -_selectedAdjustment,
                    RegisterReceiptId = _meterSequenceNumber
                };
                // Choosing the source as the destination yields no arriving adjustment, only the
                // leaving one.
                if (_destination != null && !(_destination.Id == _source.Id && _destination.VehicleId == _source.VehicleId))
                {
                    CompartmentAdjustments.Add(new CompartmentAdjustment
                    {
                        VehicleId = _destination.VehicleId,
                        CompartmentId = _destination.Id,
                        QuantityChange = _selectedAdjustment,
                        // The register's receipt only: a typed meter number is no register's.
                        RegisterReceiptId = RegisterIsUsed ? _meterSequenceNumber : null
                    });
                }
            }
            // Example: a source of 3000, a destination of 500 and a quantity of 800 give a
            // RemainingAmount of 2200 and an AmountAfterTransfer of 1300. A missing compartment
            // counts as 0.
            RemainingAmount = (_source?.CompartmentQuantity ?? 0) - _selectedAdjustment;
            AmountAfterTransfer = (_destination?.CompartmentQuantity ?? 0) + _selectedAdjustment;
            // The derived values are raised by hand because they have plain setters. The child
            // casts that follow reach whichever tab is showing and skip the other type.
            RaisePropertyChanged(nameof(RemainingAmount));
            RaisePropertyChanged(nameof(AmountAfterTransfer));
            RaisePropertyChanged(nameof(CompartmentAdjustments));
            (ChildViewModel as IDestinationProductTransferViewModel)?.RaisePropertyChangedOfPlayButtonEnabled();
            (ChildViewModel as ISourceProductTransferViewModel)?.RaisePropertyChangedOfPlayButtonEnabled();
        }

        #endregion

        #region Register

        public string MeterSequenceNumber
        {
            get => _meterSequenceNumber;
            set
            {
                // Rebuilds the adjustments so the new number reaches the receipt ids.
                _meterSequenceNumber = value;
                UpdateAdjustments();
                RaisePropertyChanged(nameof(MeterSequenceNumber));
            }
        }

        public bool RegisterIsUsed { get; set; }

        public bool IsRegisterConfigured { get; set; }

        public bool AskForMeterNumber { get; set; }

        public bool IsDestinationEditEnabled { get; set; } = true;

        #endregion

        #region Tabs

        public bool ShowSlidingView
        {
            get => _showSlidingView;
            set => SetProperty(ref _showSlidingView, value);
        }

        public bool ShowTabButtons { get; set; } = true;

        public bool IsSourceTabSelected => _tab == Tab.Source;

        public bool IsDestinationTabSelected => _tab == Tab.Destination;

        public IMvxCommand SelectSourceCommand => new MvxCommand(SelectSource);

        public IMvxCommand SelectDestinationCommand => new MvxCommand(SelectDestination);

        public void SelectSource()
        {
            // The tab field changes first. The two selected flags are derived from it and are
            // raised after the child view model is shown.
            _tab = Tab.Source;
            UI.ShowViewModel<SourceProductTransferViewModel>();
            RaisePropertyChanged(nameof(IsSourceTabSelected));
            RaisePropertyChanged(nameof(IsDestinationTabSelected));
        }

        public void SelectDestination()
        {
            _tab = Tab.Destination;
            UI.ShowViewModel<DestinationProductTransferViewModel>();
            RaisePropertyChanged(nameof(IsSourceTabSelected));
            RaisePropertyChanged(nameof(IsDestinationTabSelected));
        }

        #endregion

        /// <summary>
        /// Opened from the inventory the view closes on cancel; no separate confirmation step.
        /// </summary>
        public bool UseConfirmation => false;

        public bool CancelEnabled
        {
            get => _cancelEnabled;
            set => SetProperty(ref _cancelEnabled, value);
        }

        public override void Dispose()
        {
            // Dropping the transfer type means the next transfer opened without one starts as
            // TransferFrom.
            _workContext?.ViewParameters.Remove(ViewParameter.TransferType);
            base.Dispose();
        }
    }
}
