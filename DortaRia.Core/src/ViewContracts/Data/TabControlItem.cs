/*
 * Represents one tab of a bound tab bar. Setting the title, active state or tick raises a change
 * notification, and a click runs whatever action is assigned at that moment.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using MvvmCross.Commands;

namespace DortaRia.Core.ViewContracts.Data
{
    /// <summary>A tab of a tab bar: its title, whether it is the active one and whether it shows a tick.</summary>
    public class TabControlItem : INotifyPropertyChanged
    {
        private string _title;
        private bool _isActive;
        private bool _showChecked;

        public event PropertyChangedEventHandler PropertyChanged;

        public string Title { get => _title; set { _title = value; OnPropertyChanged(); } }
        public bool IsActive { get => _isActive; set { _isActive = value; OnPropertyChanged(); } }
        public bool ShowChecked { get => _showChecked; set { _showChecked = value; OnPropertyChanged(); } }

        public Action ClickAction { get; set; }

        /// <summary>
        /// A new command is built on each read. It looks up ClickAction only when run, so a
        /// reassigned action takes effect without rebinding, and a null action does nothing.
        /// </summary>
        public IMvxCommand ClickCommand => new MvxCommand(() => ClickAction?.Invoke());

        private void OnPropertyChanged([CallerMemberName] string propertyName = null)
            => PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));

        /// <summary>
        /// Controls that show items as text display the title.
        /// </summary>
        public override string ToString() => Title;
    }
}
