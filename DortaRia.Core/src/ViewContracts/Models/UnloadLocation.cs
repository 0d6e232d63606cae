/*
 * Bindable unload point entry whose selection is tied to its enabled state: selection changes are
 * ignored while it is disabled, and disabling clears the selection and notifies IsSelected too.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace DortaRia.Core.ViewContracts.Models
{
    public class UnloadLocation : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        private bool _isSelected;
        private bool _isEnabled;

        public bool IsSelected
        {
            get => _isSelected;
            set
            {
                // Raises PropertyChanged on every accepted set, even when the value is unchanged.
                if (_isEnabled)
                {
                    _isSelected = value;
                    OnPropertyChanged();
                }
            }
        }

        public bool IsEnabled
        {
            get => _isEnabled;
            set
            {
                _isEnabled = value;
                OnPropertyChanged();

                // Enabling leaves the selection as it was; only disabling resets it.
                if (!_isEnabled)
                {
                    _isSelected = false;
                    OnPropertyChanged(nameof(IsSelected));
                }
            }
        }

        /// <summary>
        /// Plain data properties; changing them raises no notification.
        /// </summary>
        public string Name { get; set; }
        public string Number { get; set; }
        public string Address { get; set; }
        public int Id { get; set; }
        public int CustomerPos { get; set; }
    }
}
