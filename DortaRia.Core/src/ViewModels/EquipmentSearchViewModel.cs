/*
 * Lists the unload points of the order's customer as searchable equipment and returns the one the
 * driver picks. The constructor reads the tour position, the customer and an optional scanned code
 * from the work context and builds all entries once. Filter then copies the matching entries into
 * Equipments. Each entry calls back into Select, and the result travels through a non-serialized
 * view parameter that Select sets and Cancel removes. AddNewEquipment instead opens the view for a
 * new equipment and hands the scanned code over.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using DortaRia.Core.FVDB.SVZ;
using DortaRia.Core.ViewContracts;
using DortaRia.Core.ViewContracts.Data;
using DortaRia.Core.Work;

namespace DortaRia.Core.ViewModels
{
    /// <summary>
    /// Picks the equipment (unload point) of the OSR customer to refuel next. The search narrows by
    /// number or name. The chosen equipment is handed back through the EquipmentSearchSelected
    /// parameter; the plus icon adds a new equipment.
    /// </summary>
    public class EquipmentSearchViewModel : DortaRiaBaseViewModel, IEquipmentSearchViewModel
    {
        private readonly IWorkContext _workContext;
        private readonly List<SearchEquipment> _allEquipments = new List<SearchEquipment>();
        private string _searchName;
        private readonly string _scannedCode;

        public EquipmentSearchViewModel()
        {
            if (!UI.IsWorkContextInitialized(out _workContext))
            {
                return;
            }

            TourPosition = _workContext.GetViewParameterOrDefault<TourPosition>(ViewParameter.TourPosition);
            var customer = _workContext.GetViewParameterOrDefault<Customer>(ViewParameter.Customer);
            // An optional code passed in by the opener. Select stores it on the chosen unload
            // point, and AddNewEquipment hands it to the new equipment.
            _scannedCode = _workContext.TakeViewParameterOrDefault<string>(ViewParameterNotSerialized.EquipmentSearchScannedCode);
            // The configured option is passed to GetAbladeDetails to choose which unload points
            // are loaded.
            ShowAllEquipments = _workContext.DB.svz.TankSelectionOptions.HasFlag(TankSelectionOptions.ShowAllUnloadPointsFromBillingCustomer);
            if (customer != null)
            {
                foreach (var unloadPoint in _workContext.DB.UnloadPoint.GetAbladeDetails(customer, ShowAllEquipments))
                {
                    // An entry counts as already chosen when a product on the tour position
                    // already has this unload point's tank number.
                    _allEquipments.Add(new SearchEquipment
                    {
                        UnloadLocationId = unloadPoint.ID,
                        UnloadLocationName = unloadPoint.Name,
                        Number = unloadPoint.TankNr,
                        CustomerPos = unloadPoint.CustomerPos,
                        SelectedCustomerId = customer.ID,
                        SelectedCustomerPos = customer.POS,
                        AlreadySelected = TourPosition?.Products.Any(p => p.TankNumberFromUnloadPoint == unloadPoint.TankNr) == true,
                        SelectEquipmentAction = Select,
                        ViewIsClosing = ViewIsNotClosing
                    });
                }
            }
            Filter();
        }

        public ObservableCollection<SearchEquipment> Equipments { get; } = new ObservableCollection<SearchEquipment>();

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

        public TourPosition TourPosition { get; }

        public bool ShowAllEquipments { get; }

        private void Filter()
        {
            Equipments.Clear();
            // A blank search shows everything. Otherwise the text is matched case-insensitively
            // anywhere in the number or the name, and null values never match.
            foreach (var equipment in _allEquipments.Where(e => string.IsNullOrWhiteSpace(_searchName)
                         || e.Number?.IndexOf(_searchName, StringComparison.OrdinalIgnoreCase) >= 0
                         || e.UnloadLocationName?.IndexOf(_searchName, StringComparison.OrdinalIgnoreCase) >= 0))
            {
                Equipments.Add(equipment);
            }
        }

        private void Select(SearchEquipment equipment)
        {
            // With a scanned code, the barcode is written to the chosen unload point in the
            // database before the result is handed back.
            if (_scannedCode != null)
                _workContext.DB.UnloadPoint.SetBarcode(equipment.SelectedCustomerId, equipment.CustomerPos, equipment.UnloadLocationId, _scannedCode);
            _workContext.ViewParametersNotSerialized[ViewParameterNotSerialized.EquipmentSearchSelected] = equipment;
            Dispose();
        }

        public void Cancel()
        {
            // Removing the entry lets the opener see that nothing was picked.
            _workContext.ViewParametersNotSerialized.Remove(ViewParameterNotSerialized.EquipmentSearchSelected);
            Dispose();
        }

        public void AddNewEquipment()
        {
            // The new equipment starts from an order line that carries only the scanned code,
            // which may be null.
            _workContext.ViewParameters[ViewParameter.OsrProduct] = new ProductOrder { UnloadLocationBarcode = _scannedCode };
            UI.ShowViewModel<IAddNewEquipmentViewModel>();
            Dispose();
        }
    }
}
