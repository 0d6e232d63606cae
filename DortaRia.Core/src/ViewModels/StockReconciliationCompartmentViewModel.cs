/*
 * Loads the inventory compartments, inventory products and stock-reconciliation explanations once
 * in the constructor, then keeps one selected compartment and a counted quantity as its state.
 * Choosing a compartment resets the product and sets the quantity to the book quantity, so the
 * difference starts at zero. Every later edit of the quantity, product or explanation goes through
 * RaiseChanged, which refreshes all values derived from them. Book posts the difference for the
 * selected compartment through StockReconciliationViewModel and then disposes the view model,
 * while Cancel disposes without posting. Dip readings for one or all compartments are requested
 * grouped by vehicle.
 */
using System.Collections.Generic;
using System.Linq;
using MvvmCross.Commands;
using Dortaria.TextMessage;
using DortaRia.Common.DB.Enums;
using DortaRia.Core.Compartments;
using DortaRia.Core.Compartments.Data;
using DortaRia.Core.FVDB.Helper;
using DortaRia.Core.FVDB.SVZ;
using DortaRia.Core.MultiplatformClasses;
using DortaRia.Core.ViewContracts;
using DortaRia.Core.ViewContracts.Data;
using DortaRia.Core.ViewContracts.Data.EditableDataFields;
using DortaRia.Core.Work;

namespace DortaRia.Core.ViewModels
{
    /// <summary>
    /// Counts one compartment: the driver picks a compartment (and, for an empty one, its product)
    /// and enters the quantity found; the difference to the book quantity is booked as a stock
    /// correction for that compartment, with an explanation where the settings ask for one.
    /// </summary>
    public class StockReconciliationCompartmentViewModel : DortaRiaBaseViewModel, IStockReconciliationCompartmentViewModel
    {
        private readonly IWorkContext _workContext;
        private readonly CompartmentInfo _compartmentInfo;
        private readonly List<Product> _products = new List<Product>();
        private Compartment _selectedCompartment;
        private Product _selectedProduct;
        private decimal _quantity;
        private string _explanationFieldText;

        public StockReconciliationCompartmentViewModel()
        {
            // Without a work context the constructor stops here, so no compartments, products,
            // explanations or edit fields are set up.
            if (!UI.IsWorkContextInitialized(out _workContext))
            {
                return;
            }

            // The default mode is written only when none is present, so a mode set by the calling
            // view is kept.
            if (!_workContext.ViewParametersNotSerialized.ContainsKey(ViewParameterNotSerialized.StockReconciliationMode))
            {
                _workContext.ViewParametersNotSerialized[ViewParameterNotSerialized.StockReconciliationMode] = StockReconciliationMode.AtInventory;
            }

            _compartmentInfo = CompartmentDb.LoadInventoryCompartments();
            CompartmentHolderTruck = _compartmentInfo?.Truck;
            // Trailers fall back to an empty list so the view always gets a list to bind, even
            // when nothing was loaded.
            CompartmentHolderList = _compartmentInfo?.Trailers ?? new List<CompartmentHolder>();
            _products = DBLoader.LoadInventoryProducts();
            // Explanations are used only when the stock-reconciliation setting carries the
            // EnterExplanation flag.
            ExplanationIsUsed = _workContext.DB.svz.ShowStockReconciliation.HasFlag(StockReconciliationMode.EnterExplanation);
            PossibleExplanations = _workContext.DB.SafetyCheck.getSafetyCheck(SafetyGroup.StockReconciliation, 0, FvRegistry.Resolve<FirmenListe>().GetFirma(1));

            // The field reads and writes Quantity; text that is null or does not parse becomes 0,
            // so "abc" sets the quantity to 0 rather than failing.
            StockAdjustment = new EditableDataField(this, nameof(Quantity), () => Quantity, v => Quantity = decimal.TryParse(v?.ToString(), out var q) ? q : 0m)
            {
                Title = TextMsgNg.OrderProductDetail_amount,
                ValueType = DataFieldValueType.Double,
                Editable = true
            };
            // The dual-entry field wraps the same field, so both edit the one quantity.
            StockAdjustmentWithDualEntry = new EditableDataFieldWithDualEntry(StockAdjustment);
            // Set last, through the setter, so product and quantity come from the passed
            // compartment and RaiseAllPropertiesChanged also covers the fields built above.
            SelectedCompartment = _workContext.GetViewParameterOrDefault<Compartment>(ViewParameter.SelectedCompartment);
        }

        public CompartmentHolder CompartmentHolderTruck { get; set; }

        public List<CompartmentHolder> CompartmentHolderList { get; set; }

        public CompartmentSelectionMode SelectionMode { get; set; } = CompartmentSelectionMode.StockReconciliation;

        public Compartment SelectedCompartment
        {
            get => _selectedCompartment;
            set
            {
                _selectedCompartment = value;
                // The product is matched by ProductId; for an empty compartment (ProductId 0) it
                // stays null unless a product has id 0, until the driver picks one.
                _selectedProduct = value == null ? null : _products.FirstOrDefault(p => p.ProductId == value.ProductId);
                // Starting at the book quantity makes SelectedAdjustment 0 until the driver enters
                // a count.
                _quantity = value?.CompartmentQuantity ?? 0;
                // Only a compartment without a product lets the driver choose one.
                ProductSelectionEnabled = value != null && value.ProductId == 0;
                RaiseAllPropertiesChanged();
            }
        }

        /// <summary>
        /// The products an empty compartment can be given (while ProductSelectionEnabled).
        /// </summary>
        public List<Product> Products => _products;

        public Product SelectedProduct
        {
            get => _selectedProduct;
            set
            {
                _selectedProduct = value;
                RaisePropertyChanged(nameof(SelectedProduct));
                // Refreshes IsProductDefined and IsPlayButtonEnabled, which depend on the product.
                RaiseChanged();
            }
        }

        public bool IsProductDefined => SelectedProduct != null;

        public bool ProductSelectionEnabled { get; set; }

        /// <summary>
        /// The quantity counted in the compartment.
        /// </summary>
        public decimal Quantity
        {
            get => _quantity;
            set
            {
                _quantity = value;
                RaiseChanged();
            }
        }

        public decimal SelectedAdjustment
        {
            // Counted minus book quantity: book 1000 and counted 950 give -50.
            get => Quantity - (SelectedCompartment?.CompartmentQuantity ?? 0);
            // The inverse of the getter: an adjustment of +20 on a book quantity of 1000 sets
            // Quantity to 1020.
            set => Quantity = (SelectedCompartment?.CompartmentQuantity ?? 0) + value;
        }

        public decimal StockAfterReconciliation
        {
            get => Quantity;
            set => Quantity = value;
        }

        public EditableDataField StockAdjustment { get; set; }

        public EditableDataFieldWithDualEntry StockAdjustmentWithDualEntry { get; set; }

        /// <summary>
        /// Built anew on each read with the current difference as its only entry; empty without a
        /// selected compartment.
        /// </summary>
        public List<CompartmentAdjustment> CompartmentAdjustments =>
            SelectedCompartment == null
                ? new List<CompartmentAdjustment>()
                : new List<CompartmentAdjustment> { new CompartmentAdjustment { VehicleId = SelectedCompartment.VehicleId, CompartmentId = SelectedCompartment.Id, QuantityChange = SelectedAdjustment } };

        /// <summary>
        /// With a single compartment counted, the product adjustments are the same one entry.
        /// </summary>
        public List<CompartmentAdjustment> ProductAdjustments => CompartmentAdjustments;

        public CompartmentAdjustment ExistingAdjustment => CompartmentAdjustments.FirstOrDefault();

        public CompartmentAdjustment ExistingProductAdjustment => ProductAdjustments.FirstOrDefault();

        public List<SafetyCheckValue> PossibleExplanations { get; set; }

        public bool ExplanationIsUsed { get; set; }

        /// <summary>
        /// The explanation line appears only when there is a difference to explain.
        /// </summary>
        public bool ShowExplanationLine => ExplanationIsUsed && SelectedAdjustment != 0;

        public string ExplanationFieldText
        {
            get => _explanationFieldText;
            set
            {
                _explanationFieldText = value;
                RaiseChanged();
            }
        }

        /// <summary>
        /// Quantity, product and explanation all feed these derived values, so every setter raises
        /// the whole set.
        /// </summary>
        private void RaiseChanged()
        {
            RaisePropertyChanged(nameof(Quantity));
            RaisePropertyChanged(nameof(SelectedAdjustment));
            RaisePropertyChanged(nameof(StockAfterReconciliation));
            RaisePropertyChanged(nameof(ShowExplanationLine));
            RaisePropertyChanged(nameof(IsProductDefined));
            RaisePropertyChanged(nameof(IsPlayButtonEnabled));
        }

        /// <summary>
        /// A compartment with its product, a quantity that is not negative and, where asked for, an
        /// explanation of the difference.
        /// </summary>
        public bool IsPlayButtonEnabled => SelectedCompartment != null && IsProductDefined && Quantity >= 0
                                           && (!ShowExplanationLine || !string.IsNullOrWhiteSpace(ExplanationFieldText));

        /// <summary>
        /// Each read builds a new command that runs Book, with ViewIsNotClosing passed alongside
        /// it.
        /// </summary>
        public IMvxCommand PlayButtonClickedCommand => new MvxCommandWithWaitDialog(() => Book(), ViewIsNotClosing);

        /// <summary>
        /// Books the difference; a predefined explanation counts while its text is unchanged.
        /// </summary>
        public bool Book()
        {
            // Book checks the same condition as the button, so a direct call cannot post an
            // incomplete count; it returns false and leaves the view open.
            if (!IsPlayButtonEnabled)
            {
                return false;
            }

            // A count equal to the book quantity posts nothing, but the view still closes.
            if (SelectedAdjustment != 0)
            {
                // A predefined explanation is found only by exact text; edited text gives no
                // match, yet the typed text is still posted.
                var explanation = ExplanationIsUsed ? PossibleExplanations?.FirstOrDefault(e => e.Text == ExplanationFieldText) : null;
                StockReconciliationViewModel.UpdateStockWithExplanation(SelectedProduct.ProductId, SelectedAdjustment,
                    ExplanationIsUsed ? ExplanationFieldText : null, explanation,
                    SelectedCompartment.VehicleId, SelectedCompartment.Id, Quantity);
                // The live data sender may be absent; when present it is told new data is waiting.
                _workContext.DB.LiveDataSender?.DataHasChanged();
            }
            Dispose();
            return true;
        }

        public bool CancelEnabled => true;

        public void Cancel()
        {
            // Cancelling closes the view without posting anything.
            Dispose();
        }

        public List<CompartmentDipReading> CompartmentDipReadings { get; } = new List<CompartmentDipReading>();

        public bool AllowCapturingCompartmentDipsViaRegister => _workContext.DB.svz.CompartmentsAreUsedAndAnyRegisterSupportsCompartmentData;

        /// <summary>
        /// Without a selected compartment the command does nothing.
        /// </summary>
        public IMvxCommand ReadDipForSelectedCompartment => new MvxCommand(() =>
        {
            if (SelectedCompartment != null)
            {
                RequestDips(new[] { SelectedCompartment });
            }
        });

        public void RequestDipsForAllCompartments()
        {
            // Covers every compartment of every holder; holders without a compartment list add
            // nothing.
            RequestDips((_compartmentInfo?.CompartmentHolders ?? Enumerable.Empty<CompartmentHolder>()).SelectMany(h => h.CompartmentList ?? new List<Compartment>()));
        }

        private void RequestDips(IEnumerable<Compartment> compartments)
        {
            // Groups compartment ids by vehicle, e.g. compartments 1 and 2 of vehicle 7 and
            // compartment 1 of vehicle 9 give {7: {1, 2}, 9: {1}}; the set drops repeated ids.
            var byVehicle = compartments.GroupBy(c => c.VehicleId).ToDictionary(g => g.Key, g => (ISet<int>)new HashSet<int>(g.Select(c => c.Id)));
            // The dips are requested as inventory readings for the current tour.
            CompartmentDipManager.RequestCompartmentDips(_workContext, byVehicle, CompartmentDipReadingType.Inventory, _workContext.TM.TourID, 0);
        }
    }
}
