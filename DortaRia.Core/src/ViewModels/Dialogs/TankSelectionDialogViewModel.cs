/*
 * Lets the user pick one of the current customer's unloading points (tanks) from a list, or set a
 * tank number by hand with plus and minus. Unloading points already used in the sale are shown
 * disabled and sorted to the end. The constructor reads the configuration flags and loads the list
 * from the customer passed as a view parameter. PrepareDefaultProductIds fills both Collection and
 * the tank-to-default-product map that drives the preset button. SearchName rebuilds Collection
 * from the cached UnloadingPoints. AddNewTank opens the add-equipment view with done and cancel
 * callbacks; the done callback can save a new unloading point, select it and close the dialog
 * through CloseAction.
 */
using MvvmCross.Commands;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using DortaRia.Common.DB.Enums;
using DortaRia.Common.Extensions;
using DortaRia.Core.FVDB.Artikel;
using DortaRia.Core.FVDB.GPS;
using DortaRia.Core.FVDB.SVZ;
using DortaRia.Core.Forms;
using DortaRia.Core.Messsystem;
using DortaRia.Core.Tour;
using DortaRia.Core.Utils.pcControls;
using DortaRia.Core.ViewContracts;
using DortaRia.Core.ViewContracts.Data;
using DortaRia.Core.ViewContracts.Dialogs;
using Dortaria.TextMessage;
using DortaRia.Core.Utils;
using DortaRia.Mobile.Ppcc.Core.Configuration;
using DortaRia.Common.MobileLogging.Contracts;
using DortaRia.Core.Work;

namespace DortaRia.Core.ViewModels.Dialogs;

public class TankSelectionDialogViewModel : DortaRiaBaseViewModel, ITankSelectionDialogViewModel
{
    private readonly IWorkContext _wc;
    /// <summary>
    /// True only when both SelectTankBeforeSelectingProduct and AllowUsingTankMultipleTimes are
    /// set; it lets disabled, already used tanks be clicked anyway.
    /// </summary>
    private readonly bool _allowUsingTankMultipleTimes;
    /// <summary>
    /// Maps an unloading point ID (item Number) to the ID of its single default product; only tanks
    /// present here show the preset button.
    /// </summary>
    private readonly Dictionary<int, int> _tankDefaultProductIds;
    private readonly bool _registerIsUsed;

    public SelectableItem<object> SelectedTank { get; set; }
    public ObservableCollection<SelectableItem<object>> Collection { get; set; }

    private string _info;
    public string Info
    {
        get => _info;
        set => SetProperty(ref _info, value); 
    }

    public bool AllowAddingNewItem { get; set; }
    public int? SelectedProductId { get; set; }

    public bool IsSelected => SelectedTank != null && SelectedTank.IsSelected;
    /// <summary>
    /// Reads the map filled by PrepareDefaultProductIds, so it stays false until the list has been
    /// loaded.
    /// </summary>
    public bool IsPresetButtonVisible => SelectedTank != null && _tankDefaultProductIds.ContainsKey(SelectedTank.Number);
    private bool _cancelEnabled = true;
    public bool CancelEnabled
    {
        get { return _cancelEnabled; }
        set { SetProperty(ref _cancelEnabled, value); }
    }

    public bool ShowTankList { get; set; }

    private string _searchName;
    public string SearchName
    {
        get => _searchName;
        set
        {
            _searchName = value;
            // Unlike the other properties, this setter raises no change notification; it only
            // refilters Collection.
            SearchUnloadingPoints();
        }
    }

    public bool AllowSearch { get; set; }

    private List<SelectableItem<object>> UnloadingPoints { get; set; }

    public Action CloseAction { get; set; }

    public TankSelectionDialogViewModel()
    {
        _wc = UI.Resolve<IWorkContext>();
        Collection = new ObservableCollection<SelectableItem<object>>();
        // Placeholder selection used for manual entry with plus and minus; its upper bound comes
        // from MaxTankNumber, or 255 when the database or setting is missing.
        SelectedTank = new SelectableItem<object> {Name = "???", Number = 1, MaxNumber = _wc.DB?.svz?.MaxTankNumber ?? 255 };
        _tankDefaultProductIds = new Dictionary<int, int>();

        // In testbed mode all options keep their defaults (false) and no list is loaded.
        if (_wc.IsTestbed) return;

        AllowAddingNewItem = _wc.DB.svz.useNewCustomer.HasFlag(NewCustomerOptions.NewUnloadPoint);
        _registerIsUsed = Config.Settings.MeasurementSystemList.AnyRegisterIsUsed();
        var tankSelectionOptions = _wc.DB.svz.TankSelectionOptions;
        _allowUsingTankMultipleTimes = tankSelectionOptions.HasFlag(TankSelectionOptions.SelectTankBeforeSelectingProduct) 
            && tankSelectionOptions.HasFlag(TankSelectionOptions.AllowUsingTankMultipleTimes);
        ShowTankList = _wc.DB.svz.TanknrReferencesAbladestelle;
        ActualCustomer = _wc.GetViewParameter<Customer>(ViewParameter.Customer);
        // Without a customer view parameter, Collection stays empty and search finds nothing,
        // because UnloadingPoints stays null.
        if (ActualCustomer != null) InitializeAbladestellen();
    }

    private void SearchUnloadingPoints()
    {
        Collection.Clear();
        if (UnloadingPoints == null) return;
        // Case-insensitive substring match on the display name, so "ost" matches "Tank Ost". An
        // empty search text matches every item, because IndexOf of an empty string returns 0.
        foreach (SelectableItem<object> item in UnloadingPoints.Where(item => item.Name.IndexOf(SearchName, StringComparison.OrdinalIgnoreCase) != -1))
        {
            Collection.Add(item);
        }
    }
    
    private void InitializeAbladestellen()
    {
        UnloadingPoints = GetUnloadingPoints();
        PrepareDefaultProductIds(UnloadingPoints);
    }

    /// <summary>
    /// Must run on the full list, because it both adds every item to Collection and rebuilds the
    /// default-product map.
    /// </summary>
    public void PrepareDefaultProductIds(List<SelectableItem<object>> items)
    {
        _tankDefaultProductIds.Clear();
        bool autoSelectDefaultProduct = _wc.DB.svz.TankSelectionOptions.HasFlag(TankSelectionOptions.AutoSelectDefaultProduct);
        var artikelDb = new ArtikelDB();
        foreach (SelectableItem<object> item in items)
        {
            // A default product is looked up only for enabled tanks, and only when a register is
            // in use, AutoSelectDefaultProduct is set and the sale has a customer. Item is cast to
            // Abladestelle, so items must come from CreateItem.
            if (item.IsEnabled && _registerIsUsed && autoSelectDefaultProduct && _wc.TempVerkauf.Customer != null)
            {
                Article defaultProduct = artikelDb.GetSingleDefaultProductForTank(
                    _wc.TempVerkauf.Customer,
                    item.Number,
                    ((Abladestelle)item.Item).CustomerPos);
                if (defaultProduct != null)
                    _tankDefaultProductIds[item.Number] = defaultProduct.ID;
            }
            Collection.Add(item);
        }
    }

    private bool ShowAllUnloadPointsFromBillingCustomer()
    {
        return _wc.DB.svz.TankSelectionOptions.HasFlag(TankSelectionOptions.ShowAllUnloadPointsFromBillingCustomer);
    } 

    private bool SortByTankNumber()
    {
        return _wc.DB.svz.TankSelectionOptions.HasFlag(TankSelectionOptions.SortByTankNumber);
    }

    private List<SelectableItem<object>> GetUnloadingPoints()
    {
        List<Abladestelle> unloadingPoints = _wc.DB.UnloadPoint.GetAbladeDetails(ActualCustomer, ShowAllUnloadPointsFromBillingCustomer());
        var alreadyUsedTankNumbers = _wc.TempVerkauf.GetAlreadyUsedTanks();

        // Both orderings put enabled items first, since OrderByDescending on a bool ranks true
        // before false. With the flag set, ties are ordered by the display name, which holds
        // TankNr when one exists.
        if (SortByTankNumber())
        {
            return unloadingPoints.Select(a => CreateItem(a, alreadyUsedTankNumbers))
                .OrderByDescending(i => i.IsEnabled)
                .ThenBy(i => i.Name)
                .ToList();
        }

        return unloadingPoints.Select(a => CreateItem(a, alreadyUsedTankNumbers))
            .OrderByDescending(i => i.IsEnabled)
            .ThenBy(i => i.Number, new PositiveFollowedByNegativeIntegerComparer())
            .ToList();
    }

    /// <summary>
    /// The display name falls back from TankNr to Name to the ID as text. Passing null for the used
    /// set marks the item enabled.
    /// </summary>
    private SelectableItem<object> CreateItem(Abladestelle unloadPoint, ICollection<(int TankNumber,int CustomerPos)> alreadyUsedTankNumbers)
    {
        return new SelectableItem<object>
        {
            Name = string.IsNullOrWhiteSpace(unloadPoint.TankNr) ? (string.IsNullOrWhiteSpace(unloadPoint.Name) ? unloadPoint.ID.ToString() : unloadPoint.Name) : unloadPoint.TankNr,
            Number = unloadPoint.ID,
            IsEnabled = alreadyUsedTankNumbers is null || !alreadyUsedTankNumbers.Contains((unloadPoint.ID,  ActualCustomer.POS == unloadPoint.CustomerPos ? 0 : unloadPoint.CustomerPos)),
            Item = unloadPoint
        };
    }

    public Customer ActualCustomer { get; set; }

    public void OnItemClicked(SelectableItem<object> newTank)
    {
        // Disabled (already used) tanks are ignored unless multiple use is allowed.
        if (!_allowUsingTankMultipleTimes && !newTank.IsEnabled) return;
        // The previous selection is cleared first so at most one item shows as selected; the
        // placeholder starts with Number 1, so it is cleared too.
        if (SelectedTank.Number != -1) SelectedTank.IsSelected = false;
        newTank.IsSelected = true;
        SelectedTank = newTank;
        RaisePropertyChanged(nameof(IsSelected));
        RaisePropertyChanged(nameof(IsPresetButtonVisible));
    }

    private void PlusClicked()
    {
        try
        {
            int number = SelectedTank.Number;
            // The guard keeps the increment from overflowing past int.MaxValue. The change
            // notification is raised by hand because Number changes on the same object.
            if (number < int.MaxValue)
            {
                number++;
                SelectedTank.Number = number;
                RaisePropertyChanged(nameof(SelectedTank));
            }
        }
        catch (Exception)
        {   
        }
    }

    private void MinusClicked()
    {
        try
        {
            int number = SelectedTank.Number;
            // Never goes below 0; for example, a Number of -1 becomes 0 instead of -2.
            if (number > 0)
            {
                number--;
            }
            else
            {
                number = 0;
            }
            SelectedTank.Number = number;
            RaisePropertyChanged(nameof(SelectedTank));
        }
        catch (Exception)
        {   
        }
    }

    private void AddNewTank()
    {
        // This ProductOrder object is stored in ViewParameters and also captured by the done
        // callback, so the callback reads TankNumberFromUnloadPoint and UnloadLocationName as they
        // are on that object when it runs. With no selected product, ProductId is 0.
        var selectedProduct = new ProductOrder {ProductId = SelectedProductId.GetValueOrDefault()};
        _wc.ViewParameters[ViewParameter.SelectedProduct] = selectedProduct;
        _wc.ViewParametersNotSerialized[ViewParameterNotSerialized.ActionCancel] = new Action(()=>
        {
            // Cancel only drops the parameter, leaving the current selection unchanged.
            _wc.ViewParameters.Remove(ViewParameter.SelectedProduct);
        });
        _wc.ViewParametersNotSerialized[ViewParameterNotSerialized.ActionDone] = new Action(()=>
        {
            // Nothing is saved without a customer or a tank number; the parameter is still removed
            // below.
            if (ActualCustomer is not null && !string.IsNullOrEmpty(selectedProduct.TankNumberFromUnloadPoint))
            {
                var result = FVMsgBox.ShowMsg(
                    string.Format(TextMsgNg.LocationSearch_AddEquipment_msg, selectedProduct.TankNumberFromUnloadPoint, ActualCustomer.Name1),
                    TextMsgNg.LocationSearch_AddEquipment_title, 
                    MessageBoxButtons.YesNo, 
                    MessageBoxDefaultButton.Button1);
                if (result == DialogResult.Yes)
                {
                    var newUnloadPointId = _wc.DB.UnloadPoint.SaveNewUnloadPoint(
                        ActualCustomer.ID,
                        ActualCustomer.POS,
                        selectedProduct.ProductId,
                        selectedProduct.TankNumberFromUnloadPoint,
                        selectedProduct.UnloadLocationName);
                    // An ID of 0 is treated as "not saved", so no GPS event is recorded and the
                    // dialog stays open.
                    if (newUnloadPointId != 0)
                    {
                        TourPosition tourPosition = _wc.GetViewParameter<TourPosition>(ViewParameter.TourPosition);
                        // Records the new tank against the tour position passed as a view
                        // parameter, tagged as a closed-valve add-after-fueling event.
                        _wc.DB.gpsDB.SetEquipmentChangeEvent(
                            tourPosition.TourId,
                            tourPosition.DataId,
                            tourPosition.DataPos,
                            newUnloadPointId,
                            GPSInfoEquipmentChangeEvent.ClosedValve_AddNewTankAfterFueling);

                        Abladestelle unloadPoint = _wc.DB.UnloadPoint.GetFirstAbladeDetails(ActualCustomer, newUnloadPointId);
                        if (unloadPoint != null)
                        {
                            // The reloaded unloading point is wrapped with a null used-tanks set,
                            // so it is enabled, then selected before the dialog is closed.
                            SelectedTank = CreateItem(unloadPoint, null);
                            CloseAction?.Invoke();
                        }
                    }
                }
            }
            // Runs on every completion path, so the selected-product parameter does not outlive
            // this dialog.
            _wc.ViewParameters.Remove(ViewParameter.SelectedProduct);
        });
        UI.ShowViewModel<IAddNewEquipmentViewModel>();
    }

    private void SetPreset()
    {
        // Does nothing for tanks without a default product. Otherwise it passes the product to the
        // register preset and closes the dialog from that call's callback.
        if (SelectedTank != null && _tankDefaultProductIds.TryGetValue(SelectedTank.Number, out int productId))
            CommonTourLogic.SetPresetForRegister(productId, _wc, () => { CloseAction?.Invoke(); });
    }

    /// <summary>
    /// Each command property builds a new command on every read.
    /// </summary>
    public IMvxCommand OnItemClickedCommand => new MvxCommand<SelectableItem<object>>(OnItemClicked);

    public IMvxCommand PlusClickedCommand => new MvxCommand(PlusClicked);

    public IMvxCommand MinusClickedCommand => new MvxCommand(MinusClicked);

    public IMvxCommand AddNewItemClickedCommand => new MvxCommand(AddNewTank);
    
    public IMvxCommand PresetClickedCommand => new MvxCommand(SetPreset);
}
