/*
 * Equipment search with an observable list, a SearchName text, a tour position and a flag to show
 * all equipment, plus add, cancel and an explicit Dispose. It extends IMvxViewModel directly.
 */
using System.Collections.ObjectModel;
using MvvmCross.ViewModels;
using DortaRia.Core.ViewContracts.Data;

namespace DortaRia.Core.ViewContracts
{
    public interface IEquipmentSearchViewModel : IMvxViewModel
    {
        ObservableCollection<SearchEquipment> Equipments { get; }

        string SearchName { get; set; }
        TourPosition TourPosition { get; }
        bool ShowAllEquipments { get; }

        void Cancel();
        void Dispose();
        void AddNewEquipment();
    }
}
