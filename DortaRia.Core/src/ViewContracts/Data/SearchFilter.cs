/*
 * Describes one toggleable filter option in a search view over items of type T. It holds a label,
 * a selected flag that raises a change on every set, and a predicate over the items in FilterFunc.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using MvvmCross.Commands;

namespace DortaRia.Core.ViewContracts.Data
{
    public class SearchFilter<T> : INotifyPropertyChanged
    {
        private bool _selected;

        public string Label { get; set; }
        public bool Selected
        {
            get => _selected;
            set
            {
                _selected = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Each read builds a new command that flips Selected.
        /// </summary>
        public IMvxCommand ToggleSelectedCommand => new MvvmCross.Commands.MvxCommand(() => Selected = !Selected);
        public Func<T, bool> FilterFunc { get; set; }
        public event PropertyChangedEventHandler PropertyChanged;
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
