/*
 * Fills a list with one customer's unload points and keeps at most one of them marked as chosen.
 * InitFromCustomer loads the customer, turns each unload point into a list entry and then selects
 * the first one. Clicks also go through the Location setter.
 */
using System.Collections.ObjectModel;
using System.Linq;
using MvvmCross.Commands;
using DortaRia.Core.ViewContracts.Dialogs;
using DortaRia.Core.ViewContracts.Models;

namespace DortaRia.Core.ViewModels.Dialogs;

/// <summary>
/// Lists a customer's unload points (tAbladestelle); the one tapped becomes Location. The first
/// point is preselected.
/// </summary>
public class UnloadLocationDialogViewModel : DortaRiaBaseViewModel, IUnloadLocationDialogViewModel
{
    private UnloadLocation _location;

    public ObservableCollection<UnloadLocation> Locations { get; } = new ObservableCollection<UnloadLocation>();

    public UnloadLocation Location
    {
        get => _location;
        set
        {
            // The previous choice is unmarked before the new one is marked, so at most one entry
            // shows IsSelected.
            if (_location != null)
            {
                _location.IsSelected = false;
            }
            _location = value;
            if (_location != null)
            {
                _location.IsSelected = true;
            }
            RaisePropertyChanged(nameof(Location));
        }
    }

    public IMvxCommand<UnloadLocation> LocationClickedCommand => new MvxCommand<UnloadLocation>(l => Location = l);

    public void InitFromCustomer(int customerID, int customerPos)
    {
        var db = UI.Resolve<IWorkContext>().DB;
        var customer = db.Customer.getKundenDetails(customerID, customerPos, null);
        Locations.Clear();
        if (customer != null)
        {
            foreach (var unloadPoint in db.UnloadPoint.GetAbladeDetails(customer, false))
            {
                // The address joins Adresse, a comma, then PLZ and Ort separated by a space.
                Locations.Add(new UnloadLocation
                {
                    IsEnabled = true,
                    Id = unloadPoint.ID,
                    CustomerPos = unloadPoint.CustomerPos,
                    Name = unloadPoint.Name,
                    Number = unloadPoint.TankNr,
                    Address = $"{unloadPoint.Adresse}, {unloadPoint.PLZ} {unloadPoint.Ort}"
                });
            }
        }
        // With no customer or no unload points this is null, and the earlier choice is unmarked.
        Location = Locations.FirstOrDefault();
    }
}
