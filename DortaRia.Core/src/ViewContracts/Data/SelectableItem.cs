using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace DortaRia.Core.ViewContracts.Data
{
    /// <summary>
    /// A list entry the user can pick: the wrapped item, its name and number, and whether it is
    /// enabled or picked. Every setter notifies.
    /// </summary>
    public class SelectableItem<T> : ISelectableItem, INotifyPropertyChanged
    {
        private T _item;
        private string _name;
        private string _info1;
        private int _number;
        private int _maxNumber;
        private bool _isSelected;
        private bool _isEnabled;

        public event PropertyChangedEventHandler PropertyChanged;

        public T Item { get => _item; set { _item = value; OnPropertyChanged(); } }
        public string Name { get => _name; set { _name = value; OnPropertyChanged(); } }
        public string Info1 { get => _info1; set { _info1 = value; OnPropertyChanged(); } }
        public int Number { get => _number; set { _number = value; OnPropertyChanged(); } }
        /// <summary>The highest number that may be typed in for this entry.</summary>
        public int MaxNumber { get => _maxNumber; set { _maxNumber = value; OnPropertyChanged(); } }
        public bool IsSelected { get => _isSelected; set { _isSelected = value; OnPropertyChanged(); } }
        public bool IsEnabled { get => _isEnabled; set { _isEnabled = value; OnPropertyChanged(); } }

        protected void OnPropertyChanged([CallerMemberName] string propertyName = null)
            => PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));

        public override string ToString() => Name;
    }
}
