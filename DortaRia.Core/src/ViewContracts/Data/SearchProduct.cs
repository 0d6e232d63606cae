/*
 * Represents one product hit in a product search list. It holds the product's identity and unit,
 * classification flags, an optional inventory amount, the owning company and a command to select
 * it. Only InventoryAmount and ShowInventoryAmount raise change notification, on every set, so the
 * amount can be filled in or shown after the row is bound. Setting any other property raises
 * nothing.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using MvvmCross.Commands;
using DortaRia.Common.MobileLogging;
using DortaRia.Core.AppReferences.DataLoadingInformations;
using DortaRia.Core.MultiplatformClasses;
using DortaRia.Core.ViewModels;

namespace DortaRia.Core.ViewContracts.Data
{
    public class SearchProduct : INotifyPropertyChanged
    {
        private decimal _inventoryAmount;
        private bool _showInventoryAmount;

        public int Id { get; set; }
        public string Nr { get; set; }
        public string Name { get; set; }
        public string Unit { get; set; }
        public bool NoStock { get; set; }
        public bool IsLiquid { get; set; }
        public bool IsDefaultProduct { get; set; }
        public decimal InventoryAmount
        {
            get => _inventoryAmount;
            set
            {
                _inventoryAmount = value; 
                OnPropertyChanged();
            }
        }
            
        public bool ShowInventoryAmount
        {
            get => _showInventoryAmount;
            set
            {
                _showInventoryAmount = value;
                OnPropertyChanged();
            }
        }

        public int CompanyId { get; set; }
        public string CompanyShortName { get; set; }
        public bool AlreadySelected { get; set; }

        public Product SelectedProduct { get; set; }

        public Action<SearchProduct> SelectProductAction { get; set; }
        public Func<bool> ViewIsClosing { get; set; }
        /// <summary>
        /// SelectProductAction is read when the command runs and receives this row. ViewIsClosing
        /// is taken when the command is built, which happens on every read of this property.
        /// </summary>
        public IMvxCommand SelectProductCommand => new MvxCommandWithWaitDialog(() => SelectProductAction.Invoke(this), ViewIsClosing);
        public bool IsEmpties{ get; set; }

        public event PropertyChangedEventHandler PropertyChanged;
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
