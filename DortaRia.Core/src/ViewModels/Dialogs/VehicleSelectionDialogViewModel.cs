/*
 * Lets the driver tick vehicles from a given list, with a text filter over the entries shown. The
 * selection lives in the IsSelected flag of each holder, so Filter only rebuilds the visible
 * Vehicles collection and never changes what is ticked. CurrentlySelectedVehicles reads the ticks
 * anew on every get, and the stored list only tells whether the dialog still has a result.
 * ShowMaxTrailersAddedErrorMessage checks the ticked count against the configured maximum.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using MvvmCross.Commands;
using Dortaria.TextMessage;
using DortaRia.Core.FVDB.SVZ;
using DortaRia.Core.Compartments;
using DortaRia.Core.Compartments.Data;
using DortaRia.Core.DispoInfo;
using DortaRia.Core.Forms;
using DortaRia.Core.ViewContracts.Dialogs;

namespace DortaRia.Core.ViewModels.Dialogs;

/// <summary>
/// Picks the trailers (or vehicles) to attach. For a trailer swap only one can be picked. The search
/// narrows the list by name or registration number; the selection survives a search.
/// </summary>
public class VehicleSelectionDialogViewModel : DortaRiaBaseViewModel, IVehicleSelectionDialogViewModel
{
    private List<CompartmentHolder> _allVehicles = new List<CompartmentHolder>();
    private List<CompartmentHolder> _currentlySelectedVehicles;
    private string _searchName;

    public ObservableCollection<CompartmentHolder> Vehicles { get; } = new ObservableCollection<CompartmentHolder>();

    public TransferType? TransferType { get; private set; }

    public bool IsTrailerSwap { get; set; }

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

    /// <summary>
    /// Null after Cancel, so the dialog then returns null.
    /// </summary>
    public List<CompartmentHolder> CurrentlySelectedVehicles
    {
        // The stored list is used only as a null check. The returned list is built from the
        // current ticks over all vehicles, including those the search hides.
        get => _currentlySelectedVehicles == null ? null : _allVehicles.Where(v => v.IsSelected).ToList();
        set => _currentlySelectedVehicles = value;
    }

    public IMvxCommand<CompartmentHolder> VehicleClickedCommand => new MvxCommand<CompartmentHolder>(OnVehicleClicked);

    public void Init(List<CompartmentHolder> list, bool isTrailerSwap, TransferType? transferType = null)
    {
        _allVehicles = list ?? new List<CompartmentHolder>();
        // Non-null from the start, so the dialog returns the ticks unless Cancel sets this to
        // null.
        _currentlySelectedVehicles = _allVehicles.Where(v => v.IsSelected).ToList();
        IsTrailerSwap = isTrailerSwap;
        TransferType = transferType;
        foreach (var vehicle in _allVehicles)
        {
            vehicle.IsCheckBoxVisible = true;
        }
        Filter();
    }

    private void Filter()
    {
        Vehicles.Clear();
        foreach (var vehicle in _allVehicles.Where(Matches))
        {
            Vehicles.Add(vehicle);
        }
    }

    /// <summary>
    /// A vehicle whose name or registration number is null does not match on that value. An empty
    /// or blank search matches every vehicle.
    /// </summary>
    private bool Matches(CompartmentHolder vehicle) =>
        string.IsNullOrWhiteSpace(_searchName)
        || vehicle.VehicleName?.IndexOf(_searchName, StringComparison.OrdinalIgnoreCase) >= 0
        || vehicle.RegistrationNumber?.IndexOf(_searchName, StringComparison.OrdinalIgnoreCase) >= 0;

    private void OnVehicleClicked(CompartmentHolder vehicle)
    {
        bool select = !vehicle.IsSelected;
        // In a trailer swap a new tick clears every other tick, including those on hidden
        // vehicles. Unticking is still allowed and can leave nothing ticked.
        if (select && IsTrailerSwap)
        {
            foreach (var other in _allVehicles)
            {
                other.IsSelected = false;
            }
        }
        vehicle.IsSelected = select;
        // A click after Cancel makes the result non-null again.
        _currentlySelectedVehicles ??= new List<CompartmentHolder>();
        RaisePropertyChanged(nameof(CurrentlySelectedVehicles));
    }

    /// <summary>
    /// True (and the message shown) when more trailers would be attached (those attached and not listed, and
    /// those picked) than the vehicle may pull.
    /// </summary>
    public bool ShowMaxTrailersAddedErrorMessage()
    {
        int maxTrailers = UI.Resolve<IWorkContext>().DB.svz.GetInt(SvzValues.MaxCountOfTrailers);
        int notListed = TrailerInfoDb.LoadTrailers().Count(t => _allVehicles.All(v => v.VehicleId != t.TrailerVehicleId));
        // A maximum of zero or less means there is no limit. Example: with a maximum of 2, one
        // attached trailer not in the list and two ticked gives 3, which is over 2, so the message
        // is shown.
        if (maxTrailers <= 0 || notListed + _allVehicles.Count(v => v.IsSelected) <= maxTrailers)
        {
            return false;
        }

        FVMsgBox.ShowMsg(TextMsgNg.Compartment_AddTrailer_MaxTrailersAdded, TextMsgNg.Compartment_AddTrailer_DialogTitle,
            MessageBoxButtons.OK, MessageBoxDefaultButton.Button1);
        return true;
    }
}
