/*
 * Books one product quantity for an equipment of the current order line. The constructor reads the
 * tour position, the product and the starting compartment from the view parameters of the work
 * context. It then decides whether the quantity comes from registers and marks the OSR delivery as
 * in progress. Amount and SelectedCompartment drive the derived texts and the play button.
 * Complete writes the quantity and compartment onto the product and attaches it to the tour
 * position. Every exit, whether Complete, Cancel or a scan that switches equipment, goes through
 * EndDelivery, which ends the delivery, drops the product parameter and disposes the view model.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using MvvmCross.Commands;
using Dortaria.TextMessage;
using DortaRia.Core.Compartments.Data;
using DortaRia.Core.MultiplatformClasses;
using DortaRia.Core.Utils;
using DortaRia.Core.ViewContracts;
using DortaRia.Core.ViewContracts.Data;
using DortaRia.Core.ViewContracts.Data.EditableDataFields;
using DortaRia.Core.ViewContracts.Dialogs;
using DortaRia.Core.ViewContracts.Utils;
using DortaRia.Core.Work.BarCodeScanner;

namespace DortaRia.Core.ViewModels
{
    /// <summary>
    /// Refuelling of one equipment of an OSR order: the product, the compartment it is taken from
    /// and the quantity, which comes from the active registers or, in manual mode, from the driver.
    /// The play button books the quantity on the order line and returns to the refuel list.
    /// </summary>
    public class EquipmentDetailsViewModel : DortaRiaBaseViewModel, IEquipmentDetailsViewModel
    {
        private readonly IWorkContext _workContext;
        private decimal _amount;
        private bool _isReceivingDataFromRegister;
        private Compartment _selectedCompartment;
        private string _receiveDataStatus;

        public EquipmentDetailsViewModel()
        {
            // Without a work context the constructor stops here, and the other members keep their
            // default values.
            if (!UI.IsWorkContextInitialized(out _workContext))
            {
                return;
            }

            TourPosition = _workContext.GetViewParameterOrDefault<TourPosition>(ViewParameter.TourPosition) as TourPositionOrder;
            Product = _workContext.GetViewParameterOrDefault<ProductOrder>(ViewParameter.OsrProduct) ?? new ProductOrder();
            // The starting quantity is the product's SoldAmount, so reopening a booked line shows
            // what was booked.
            _amount = (decimal)Product.SoldAmount;
            // A booked line opens with the compartment it is taken from, as with its quantity.
            _selectedCompartment = Product.CompartmentId is int compartmentId && Product.VehicleId is int vehicleId
                ? _workContext.CompartmentInfoAtTourPositionStart?.GetCompartment(vehicleId, compartmentId)
                : _workContext.GetViewParameterOrDefault<Compartment>(ViewParameter.SelectedCompartment);

            // Register mode needs at least one enabled register and UseRegisters switched on.
            // Otherwise the driver types the amount.
            var registers = _workContext.Osr?.EnabledRegisterInventoryConfigs.ToList() ?? new List<RegisterInventoryConfig>();
            Registers = new ObservableCollection<MeasuringSystemInfo>(registers.Select(r => new MeasuringSystemInfo { Register = r.Register }));
            _isReceivingDataFromRegister = Registers.Count > 0 && _workContext.Osr?.UseRegisters == true;
            if (_workContext.Osr != null)
            {
                // This stays set until EndDelivery clears it.
                _workContext.Osr.DeliveryIsInProgress = true;
            }

            // Text that does not parse as a decimal sets the amount to 0, which disables the play
            // button.
            ProductAmount = new EditableDataField(this, nameof(Amount), () => Amount, v => Amount = decimal.TryParse(v?.ToString(), out var a) ? a : 0m)
            {
                Title = TextMsgNg.Ordered_Quantity,
                Unit = Product.Unit,
                ValueType = Product.QuantityAllowsDecimalInput ? DataFieldValueType.Double : DataFieldValueType.Int,
                MaxDecimalPlaces = Product.QuantityDecimalPlaces,
                Editable = !_isReceivingDataFromRegister,
                IconType = DataFieldIconType.Unloading
            };
            DataFields = new List<EditableDataField> { ProductAmount };

            // In the testbed the scanners stay null. ScanOrProcessBarcode then gets no code from
            // the barcode scanner and returns false.
            if (!_workContext.IsTestbed)
            {
                BarcodeScanner = UI.Resolve<IBarcodeScanner>();
                BarcodeScanner.Init(true, false);
                NfcScanner = UI.Resolve<INfcScanner>();
            }
        }

        public decimal Amount
        {
            get => _amount;
            set
            {
                // CompartmentQuantityLeftText and IsPlayButtonEnabled are derived from the amount,
                // so both are raised here.
                SetProperty(ref _amount, value);
                RaisePropertyChanged(nameof(CompartmentQuantityLeftText));
                RaisePropertyChanged(nameof(IsPlayButtonEnabled));
            }
        }

        public string ReceiveDataStatus
        {
            get => _receiveDataStatus;
            private set => SetProperty(ref _receiveDataStatus, value);
        }

        public bool IsReceivingDataFromRegister
        {
            get => _isReceivingDataFromRegister;
            set
            {
                SetProperty(ref _isReceivingDataFromRegister, value);
                // The amount can be typed only while no register delivers it.
                ProductAmount.Editable = !value;
                RaisePropertyChanged(nameof(RegisterEmergencyStopButtonVisible));
            }
        }

        public bool IsCompartmentEmpty => SelectedCompartment != null && SelectedCompartment.QuantityAvailable <= 0;

        public TourPositionOrder TourPosition { get; set; }

        public ProductOrder Product { get; set; }

        public EditableDataField ProductAmount { get; set; }

        public List<EditableDataField> DataFields { get; }

        public ObservableCollection<MeasuringSystemInfo> Registers { get; }

        public Compartment SelectedCompartment
        {
            get => _selectedCompartment;
            set
            {
                SetProperty(ref _selectedCompartment, value);
                RaisePropertyChanged(nameof(IsCompartmentEmpty));
                RaisePropertyChanged(nameof(CompartmentQuantityLeftText));
            }
        }

        /// <summary>
        /// Offers the compartments that hold the product.
        /// </summary>
        public IMvxCommand ChangeCompartmentCommand => new MvxCommand(() => Task.Run(() =>
        {
            // Runs on a worker thread because the ShowDialog call of the list dialog waits for the
            // choice. Only compartments holding the same product are offered, taken from the
            // snapshot at the start of the tour position.
            var compartments = (_workContext.CompartmentInfoAtTourPositionStart?.CompartmentHolders ?? Enumerable.Empty<CompartmentHolder>())
                .SelectMany(h => h.CompartmentList ?? new List<Compartment>())
                .Where(c => c.ProductId == Product.ProductId)
                .ToList();
            var dialog = UI.Resolve<IListSelectionDialog<SimpleListItem>>();
            // The Id of each item is its index in compartments, which maps the choice back. When
            // the current compartment is not in the list, IndexOf passes -1.
            dialog.InitDialog(compartments.Select((c, i) => new SimpleListItem { Id = i, Text = $"{c.VehicleDefinition} {c.Name}" }).ToList(),
                compartments.IndexOf(SelectedCompartment));
            var chosen = dialog.ShowDialog();
            if (chosen != null)
            {
                // The property is set on the UI thread because its change notifications reach the
                // view.
                UI.RunOnUiThread(() => SelectedCompartment = compartments[chosen.Id]);
            }
        }));

        public IMvxCommand ScanButtonClickedCommand => new MvxCommand(() => Task.Run(() => ScanOrProcessBarcode()));

        public bool RegisterEmergencyStopButtonVisible => IsReceivingDataFromRegister;

        public IMvxCommand RegisterEmergencyStopCommand => new MvxCommand(() => Task.Run(ChangeToManualMode));

        /// <summary>
        /// Shows what would remain after this amount, with up to two decimals. For example, 1000
        /// available and an amount of 250.5 gives "749.5" followed by the product unit.
        /// </summary>
        public string CompartmentQuantityLeftText => SelectedCompartment == null
            ? null
            : $"{SelectedCompartment.QuantityAvailable - Amount:0.##} {SelectedCompartment.ProductUnit}";

        public bool SolenoidClosed { get; private set; }

        public bool IsShown { get; set; }

        public IBarcodeScanner BarcodeScanner { get; }

        public INfcScanner NfcScanner { get; }

        public void ProcessNfcTagScan(object sender, NfcTagScannedEventArgs args) =>
            ScanOrProcessBarcode(args.GetNfcData(), TextMsgNg.CodeType_NfcTag);

        /// <summary>
        /// A scanned equipment code switches to that equipment, as on the refuel list: the details shown end unbooked.
        /// </summary>
        public bool ScanOrProcessBarcode(string code = null, string codeType = null)
        {
            if (code == null)
            {
                // Blocks until the scanner returns a code. A null or empty code leaves the
                // delivery untouched.
                code = BarcodeScanner?.ScanCode().GetAwaiter().GetResult();
            }
            if (string.IsNullOrEmpty(code))
            {
                return false;
            }
            // The delivery is ended before the code is handed on, so the current product parameter
            // is gone when the next equipment opens.
            EndDelivery();
            EquipmentScanner.ProcessScannedCode(code, null, codeType: codeType);
            return true;
        }

        /// <summary>
        /// Stops taking the quantity from the registers; the driver enters it instead.
        /// </summary>
        public void ChangeToManualMode()
        {
            // The registers are switched first, and the view flags follow on the UI thread.
            // SolenoidClosed has a private setter with no notification, so its change is raised by
            // hand.
            _workContext.Osr?.SetAllRegistersToManualMode();
            SolenoidClosed = true;
            UI.RunOnUiThread(() =>
            {
                IsReceivingDataFromRegister = false;
                ReceiveDataStatus = null;
                RaisePropertyChanged(nameof(SolenoidClosed));
            });
        }

        public void RefreshNonLiquidProducts()
        {
            // Makes the view read Product and Amount again.
            RaisePropertyChanged(nameof(Product));
            RaisePropertyChanged(nameof(Amount));
        }

        public bool IsPlayButtonEnabled => TourPosition != null && Amount > 0;

        public IMvxCommand PlayButtonClickedCommand => new MvxCommandWithWaitDialog(() => Complete(), () => IsPlayButtonEnabled);

        public bool Complete()
        {
            // Checked again because Complete can also be called without the command.
            if (!IsPlayButtonEnabled)
            {
                return false;
            }

            Product.SoldAmount = (double)Amount;
            Product.Sold = true;
            // Without a compartment the product keeps its earlier vehicle and compartment ids.
            if (SelectedCompartment != null)
            {
                Product.VehicleId = SelectedCompartment.VehicleId;
                Product.CompartmentId = SelectedCompartment.Id;
            }
            // A product that is already on the tour position, such as a reopened booked line, is
            // not added twice.
            if (!TourPosition.Products.Contains(Product))
            {
                TourPosition.Products.Add(Product);
            }

            EndDelivery();
            return true;
        }

        public void Cancel()
        {
            EndDelivery();
        }

        private void EndDelivery()
        {
            // The product parameter is removed so the next equipment does not reopen this product.
            // The view model is disposed last.
            if (_workContext.Osr != null)
            {
                _workContext.Osr.DeliveryIsInProgress = false;
            }
            _workContext.ViewParameters.Remove(ViewParameter.OsrProduct);
            Dispose();
        }
    }
}
