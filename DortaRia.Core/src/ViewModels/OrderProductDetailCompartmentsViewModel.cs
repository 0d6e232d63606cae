using System;
using System.Collections.Generic;
using System.Linq;
using MvvmCross.Commands;
using Dortaria.TextMessage;
using DortaRia.Core.Compartments.Data;
using DortaRia.Core.Forms;
using DortaRia.Core.FVDB.Artikel;
using DortaRia.Core.MultiplatformClasses;
using DortaRia.Core.Utils.pcControls;
using DortaRia.Core.ViewContracts;
using DortaRia.Core.ViewContracts.Data;
using DortaRia.Core.ViewContracts.Dialogs;
using DortaRia.Core.Work;

namespace DortaRia.Core.ViewModels
{
    /// <summary>
    /// Compartments tab of an order line: which compartments of truck and trailers the quantity of
    /// the product tab comes from (delivery) or goes into (loading). Tapping a compartment takes
    /// from it what is still unassigned, as far as it holds; the play button completes the line
    /// once the whole quantity is assigned.
    /// </summary>
    public class OrderProductDetailCompartmentsViewModel : DortaRiaBaseViewModel, IOrderProductDetailCompartmentsViewModel
    {
        private Compartment _selectedCompartment;
        private decimal _selectedAdjustment;
        private QuantityAdjustmentComboBoxItem _selectedAdjustmentChoice;

        public OrderProductDetailCompartmentsViewModel()
        {
            if (!UI.IsWorkContextInitialized(out var workContext))
            {
                return;
            }

            WorkContext = workContext;
            // The tab's own copy of the compartments at the stop's start, changed below by what the order's other lines were given or take.
            var start = workContext.CompartmentInfoAtTourPositionStart;
            CompartmentInfo = start == null ? null : new CompartmentInfo { Truck = start.Truck?.Clone(), Trailers = start.Trailers?.Select(t => t.Clone()).ToList() };
            CompartmentHolderTruck = CompartmentInfo?.Truck;
            CompartmentHolderList = CompartmentInfo?.Trailers ?? new List<CompartmentHolder>();
            SelectedProduct = workContext.GetViewParameterOrDefault<Product>(ViewParameter.SelectedProduct);
            DefaultProduct = SelectedProduct;
            PlannedAdjustment = workContext.GetViewParameterOrDefault<decimal>(ViewParameter.ProductAmount);
            var tourPosition = workContext.GetViewParameterOrDefault<TourPosition>(ViewParameter.TourPosition);
            SelectionMode = tourPosition?.IsLoading == true ? CompartmentSelectionMode.LoadProduct : CompartmentSelectionMode.UnloadProduct;
            RemainingAdjustment = PlannedAdjustment;

            // The order's other lines fill (a loading's, kept till its end) or empty (a sale's) the compartments first: one given a
            // product holds it, so another product does not fit, and its room or contents are what they left.
            var given = SelectionMode == CompartmentSelectionMode.LoadProduct
                ? tourPosition.Products.Where(p => p.Sold && p.Pos != SelectedProduct?.Pos)
                    .SelectMany(p => (workContext.TempBeladung.Compartments.GetValueOrDefault(p.Pos) ?? []).Select(a => (p.ProductId, a)))
                : workContext.TempVerkauf.ArtVerkInfo.Values.Where(i => i.Art.TInfo?.BestellEintrag != SelectedProduct?.Pos)
                    .SelectMany(i => (i.Compartments ?? []).Select(a => (ProductId: i.Art.ID, a)));
            foreach (var (productId, a) in given)
            {
                if (CompartmentInfo?.GetCompartment(a.VehicleId, a.CompartmentId) is { } compartment)
                {
                    compartment.ProductId = productId;
                    compartment.CompartmentQuantity += a.QuantityChange;
                    compartment.QuantityAvailable += a.QuantityChange;
                }
            }

            // A compartment chosen before for this line is taken again; the line's compartments kept for its quantity (a loading's, a sale's), all of them.
            var kept = SelectedProduct == null ? null : SelectionMode == CompartmentSelectionMode.LoadProduct
                ? workContext.TempBeladung.Compartments.GetValueOrDefault(SelectedProduct.Pos)
                : workContext.TempVerkauf.ArtVerkInfo.Values.FirstOrDefault(i => i.Art.TInfo?.BestellEintrag == SelectedProduct.Pos)?.Compartments;
            if (kept != null && kept.Sum(a => Math.Abs(a.QuantityChange)) == PlannedAdjustment)
            {
                CompartmentAdjustments = kept.Select(a => new CompartmentAdjustment { VehicleId = a.VehicleId, CompartmentId = a.CompartmentId, QuantityChange = a.QuantityChange }).ToList();
                UpdateRemaining();
            }
            else if (SelectedProduct?.CompartmentId is int compartmentId && SelectedProduct.VehicleId is int vehicleId)
            {
                SelectedCompartment = CompartmentInfo?.GetCompartment(vehicleId, compartmentId);
            }
        }

        public IWorkContext WorkContext { get; }

        public CompartmentInfo CompartmentInfo { get; }

        public CompartmentHolder CompartmentHolderTruck { get; set; }

        public List<CompartmentHolder> CompartmentHolderList { get; set; }

        public List<CompartmentAdjustment> CompartmentAdjustments { get; set; } = new List<CompartmentAdjustment>();

        public Product SelectedProduct { get; set; }

        public Product DefaultProduct { get; set; }

        public CompartmentSelectionMode SelectionMode { get; set; }

        public List<int> BlendPartProductIds { get; set; } = new List<int>();

        private IEnumerable<Compartment> AllCompartments =>
            (CompartmentInfo?.CompartmentHolders ?? Enumerable.Empty<CompartmentHolder>()).SelectMany(h => h.CompartmentList ?? new List<Compartment>());

        /// <summary>
        /// Delivery takes from compartments holding the product; loading goes into empty ones or
        /// ones already holding it.
        /// </summary>
        private bool Fits(Compartment compartment) =>
            SelectionMode == CompartmentSelectionMode.LoadProduct
                ? compartment.ProductId == 0 || compartment.ProductId == SelectedProduct?.ProductId
                : compartment.ProductId == SelectedProduct?.ProductId;

        private decimal Capacity(Compartment compartment) =>
            SelectionMode == CompartmentSelectionMode.LoadProduct
                ? compartment.CompartmentSize - compartment.CompartmentQuantity
                : compartment.QuantityAvailable;

        public Compartment SelectedCompartment
        {
            get => _selectedCompartment;
            set
            {
                _selectedCompartment = value;
                if (value != null && Fits(value) && CompartmentAdjustments.All(a => a.CompartmentId != value.Id || a.VehicleId != value.VehicleId))
                {
                    decimal quantity = Math.Max(0, Math.Min(RemainingAdjustment, Capacity(value)));
                    CompartmentAdjustments.Add(new CompartmentAdjustment
                    {
                        VehicleId = value.VehicleId,
                        CompartmentId = value.Id,
                        QuantityChange = SelectionMode == CompartmentSelectionMode.LoadProduct ? quantity : -quantity
                    });
                    _selectedAdjustment = quantity;
                    UpdateRemaining();
                }
                else
                {
                    // A compartment assigned before shows the quantity assigned to it.
                    _selectedAdjustment = Math.Abs(CompartmentAdjustments.FirstOrDefault(a => a.CompartmentId == value?.Id && a.VehicleId == value?.VehicleId)?.QuantityChange ?? 0);
                }
                RaisePropertyChanged(nameof(SelectedCompartment));
                RaisePropertyChanged(nameof(IsAdjustmentEditable));
                RaisePropertyChanged(nameof(SelectedCompartmentProductName));
                RaisePropertyChanged(nameof(SelectedAdjustment));
            }
        }

        public string SelectedCompartmentProductName =>
            SelectedCompartment == null || SelectedCompartment.ProductId == 0 ? null : new ArtikelDB().LoadProductName(SelectedCompartment.ProductId).bezeichnung;

        public bool IsAdjustmentEditable => SelectedCompartment != null;

        public decimal PlannedAdjustment { get; set; }

        public decimal RemainingAdjustment { get; set; }

        /// <summary>
        /// The quantity assigned to the selected compartment; changing it moves the rest back to
        /// the unassigned quantity.
        /// </summary>
        public decimal SelectedAdjustment
        {
            get => _selectedAdjustment;
            set
            {
                var adjustment = CompartmentAdjustments.FirstOrDefault(a => a.CompartmentId == SelectedCompartment?.Id && a.VehicleId == SelectedCompartment?.VehicleId);
                if (adjustment == null)
                {
                    return;
                }
                // No more than a tap would give: the compartment's room (loading) or contents (delivery).
                value = Math.Min(value, Math.Max(0, Capacity(SelectedCompartment)));
                _selectedAdjustment = value;
                adjustment.QuantityChange = SelectionMode == CompartmentSelectionMode.LoadProduct ? value : -value;
                UpdateRemaining();
                RaisePropertyChanged(nameof(SelectedAdjustment));
            }
        }

        private void UpdateRemaining()
        {
            RemainingAdjustment = PlannedAdjustment - CompartmentAdjustments.Sum(a => Math.Abs(a.QuantityChange));
            RaisePropertyChanged(nameof(RemainingAdjustment));
            RaisePropertyChanged(nameof(IsPlayButtonEnabled));
        }

        public int QuantityDecimalPlaces => SelectedProduct?.QuantityDecimalPlaces ?? 0;

        public List<QuantityAdjustmentComboBoxItem> AdjustmentChoices =>
            AllCompartments.Where(Fits).Select(c => new QuantityAdjustmentComboBoxItem
            {
                Title = $"{c.VehicleDefinition} {c.Name}",
                Number = Capacity(c).ToString("0.##"),
                Unit = c.ProductUnit
            }).ToList();

        public QuantityAdjustmentComboBoxItem SelectedAdjustmentChoice
        {
            get => _selectedAdjustmentChoice;
            set => SetProperty(ref _selectedAdjustmentChoice, value);
        }

        public IMvxCommand ShowMixProducts => new MvxCommand(() =>
        {
            var names = new ArtikelDB().LoadProductNames(BlendPartProductIds).Select(n => n.bezeichnung);
            FVMsgBox.ShowMsg(string.Join(Environment.NewLine, names), TextMsgNg.Compartment_Trailer, MessageBoxButtons.OK, MessageBoxDefaultButton.Button1);
        });

        public bool IsLineFlushModeOn => SelectionMode == CompartmentSelectionMode.LineFlush;

        /// <summary>
        /// Line flushing needs a line holding product, which this order line does not track, so
        /// the driver is told it is not available.
        /// </summary>
        public bool DoLineFlush()
        {
            FVMsgBox.ShowMsg(TextMsgNg.Compartment_LineFlushNotAvailableWarningDialog_message, TextMsgNg.Compartment_LineFlushDialog_title,
                MessageBoxButtons.OK, MessageBoxDefaultButton.Button1);
            return false;
        }

        /// <summary>
        /// With a single fitting compartment the selection can be skipped: the whole quantity is
        /// assigned to it. False when there is no single fitting compartment.
        /// </summary>
        public bool SkipCompartmentSelection()
        {
            var fitting = AllCompartments.Where(Fits).ToList();
            if (fitting.Count != 1 || SelectedProduct == null)
            {
                return false;
            }
            SelectedCompartment = fitting[0];
            StoreOnLine();
            return RemainingAdjustment == 0;
        }

        private void StoreOnLine()
        {
            var main = CompartmentAdjustments.OrderByDescending(a => Math.Abs(a.QuantityChange)).FirstOrDefault();
            if (main != null && SelectedProduct != null)
            {
                SelectedProduct.VehicleId = main.VehicleId;
                SelectedProduct.CompartmentId = main.CompartmentId;
            }
            // A compartment that takes nothing (full, or tapped with nothing left) is not booked.
            WorkContext.ViewParameters[ViewParameter.CompartmentTransfer] = CompartmentAdjustments.Where(a => a.QuantityChange != 0).ToList();
        }

        public bool IsPlayButtonEnabled => SelectedProduct != null && CompartmentAdjustments.Count > 0 && RemainingAdjustment == 0;

        /// <summary>
        /// Keeps the assignment on the line and completes it on the product tab.
        /// </summary>
        public IMvxCommand PlayButtonClickedCommand => new MvxCommandWithWaitDialog(() =>
        {
            if (!IsPlayButtonEnabled)
            {
                return;
            }
            StoreOnLine();
            (Parent as IOrderProductDetailViewModel)?.Done();
        }, ViewIsNotClosing);

        public IViewModelWithChild Parent { get; set; }

        public void ViewResumed()
        {
            // Shown again, the tab takes the quantity the product tab hands it; a changed one is assigned anew.
            var amount = WorkContext.GetViewParameterOrDefault<decimal>(ViewParameter.ProductAmount);
            if (amount != PlannedAdjustment)
            {
                PlannedAdjustment = amount;
                CompartmentAdjustments.Clear();
                SelectedCompartment = null;
                UpdateRemaining();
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
