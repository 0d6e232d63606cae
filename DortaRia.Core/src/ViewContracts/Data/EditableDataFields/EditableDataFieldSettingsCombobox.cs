/*
 * A data field offering an array of values to choose from plus an EnlargeCombobox flag; both
 * setters store the value and raise a change notification so bound views refresh.
 */
using System;
using System.ComponentModel;
using MvvmCross.Commands;

namespace DortaRia.Core.ViewContracts.Data.EditableDataFields{

    public class EditableDataFieldSettingsCombobox : EditableDataField
    {
        private object[] _comboboxValues;
        private bool _enlargeCombobox;
        public EditableDataFieldSettingsCombobox()
        {
        }

        public EditableDataFieldSettingsCombobox(INotifyPropertyChanged viewModel,
            string propertyName,
            Func<object?> getValue,
            Action<object?> setValue) : base(viewModel, propertyName, getValue,
            setValue)
        {
        }

        public EditableDataFieldSettingsCombobox(INotifyPropertyChanged viewModel,
            string propertyName,
            Func<object?> getValue) : base(viewModel, propertyName, getValue)
        {
        }

        /// <summary>
        /// The array reference is stored as given, so later changes to its elements raise no
        /// notification; assign a new array to refresh.
        /// </summary>
        public object[] ComboboxValues
        {
            get => _comboboxValues;
            set
            {
                _comboboxValues = value;
                OnPropertyChanged(nameof(ComboboxValues));
            }
        }
        public bool EnlargeCombobox
        {
            get => _enlargeCombobox;
            set
            {
                _enlargeCombobox = value;
                OnPropertyChanged(nameof(EnlargeCombobox));
            }
        }
        

    }
}
