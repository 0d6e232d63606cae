/*
 * Holds the tour positions offered in a customer dialog and records the one the user clicks.
 * InitCustomers supplies the list. The click command stores the clicked position in Position and
 * sets IsSelected, raising a change notification only for IsSelected.
 */
using MvvmCross.Commands;
using System.Collections.Generic;
using DortaRia.Core.ViewContracts.Data;
using DortaRia.Core.ViewContracts.Dialogs;

namespace DortaRia.Core.ViewModels.Dialogs
{
    public class CustomerDialogViewModel : DortaRiaBaseViewModel, ICustomerDialogViewModel
    {
        #region Properties
        
        public TourPosition Position { get; set; }
        public List<TourPosition> TourPositions { get; set; }
        public bool IsSelected { get; set; }

        public void InitCustomers(List<TourPosition> tourPositions)
        {
            TourPositions = tourPositions; 
        }
        #endregion

        #region Methods

        public IMvxCommand OnItemClickedCommand  { get {  return new MvxCommand<TourPosition>(OnItemClicked); } }

        private void OnItemClicked(TourPosition newLocation)
        {
            Position = newLocation;
            IsSelected = true;
            RaisePropertyChanged(() => IsSelected);
        }

        #endregion
    }
}
