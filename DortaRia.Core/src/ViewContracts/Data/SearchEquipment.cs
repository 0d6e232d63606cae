/*
 * Represents one equipment hit in a search list, with the ids and display text for the row and a
 * command to select it. Selecting hands the row to SelectEquipmentAction through a wait-dialog
 * command that also receives the ViewIsClosing check. AlreadySelected raises a change on every set
 * so the row can update its marked state.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using MvvmCross.Commands;
using DortaRia.Core.MultiplatformClasses;

namespace DortaRia.Core.ViewContracts.Data
{
    public class SearchEquipment : INotifyPropertyChanged
    {
        private bool _alreadySelected = false;
        public int UnloadLocationId { get; set; }
        public int ProductId { get; set; }
        public int CustomerPos { get; set; }
        public int SelectedCustomerId { get; set; }
        public int SelectedCustomerPos { get; set; }
        
        public string Number { get; set; }
        public string ProductName { get; set; }
        public string UnloadLocationName { get; set; }

        public bool AlreadySelected {
            get => _alreadySelected;
            set {
                _alreadySelected = value; 
                OnPropertyChanged();
            }
        }
            
        public Action<SearchEquipment> SelectEquipmentAction { get; set; }
        public Func<bool> ViewIsClosing { get; set; }
        /// <summary>
        /// SelectEquipmentAction is read when the command runs. ViewIsClosing is passed in when the
        /// command is built, which happens on every read of this property.
        /// </summary>
        public IMvxCommand SelectEquipmentCommand => new MvxCommandWithWaitDialog(() => SelectEquipmentAction.Invoke(this), ViewIsClosing);

        public event PropertyChangedEventHandler PropertyChanged;
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
