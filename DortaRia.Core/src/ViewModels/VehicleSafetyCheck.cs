using System;
using MvvmCross.Commands;
using MvvmCross.ViewModels;

namespace DortaRia.Core.ViewModels
{
    /// <summary>
    /// One vehicle or trailer of the safety check paper list; tapping it shows its checklist paper.
    /// </summary>
    public class VehicleSafetyCheck : MvxNotifyPropertyChanged
    {
        private bool _isSelected;

        public int VehicleId { get; set; }

        public string Name { get; set; }

        public string LicensePlate { get; set; }

        public bool IsTrailer { get; set; }

        public string FileName { get; set; }

        public bool IsSelected
        {
            get => _isSelected;
            set => SetProperty(ref _isSelected, value);
        }

        public Action<VehicleSafetyCheck> ClickAction { get; set; }

        public IMvxCommand ItemClickCommand => new MvxCommand(() => ClickAction?.Invoke(this));
    }
}
