/*
 * Extends EditableDataField with a nullable array of combobox values, an IsBtConnection flag and
 * HasPairedDevices, which is derived from that array; assigning the array raises notifications for
 * both the array and the derived flag.
 */
using System;
using System.ComponentModel;
using System.Linq;
using MvvmCross.Commands;

#nullable enable
namespace DortaRia.Core.ViewContracts.Data.EditableDataFields
{
    public class EditableDataFieldSettingsBtCombobox : EditableDataField
    {
        private object[]? _comboboxValues;

        public EditableDataFieldSettingsBtCombobox()
        {
        }

        public EditableDataFieldSettingsBtCombobox(INotifyPropertyChanged viewModel,
            string propertyName,
            Func<object?> getValue,
            Action<object?> setValue) : base(viewModel, propertyName, getValue,
            setValue)
        {
        }

        public EditableDataFieldSettingsBtCombobox(INotifyPropertyChanged viewModel,
            string propertyName,
            Func<object?> getValue) : base(viewModel, propertyName, getValue)
        {
        }

        public object[]? ComboboxValues
        {
            get => _comboboxValues;
            set
            {
                _comboboxValues = value;
                OnPropertyChanged(nameof(ComboboxValues));
                // HasPairedDevices has no setter, so bindings learn of its change only from this
                // notification.
                OnPropertyChanged(nameof(HasPairedDevices));
            }
        }

        public bool IsBtConnection { get; set; }

        /// <summary>
        /// True only when the array is non-null and has at least one entry; null and an empty array
        /// both give false.
        /// </summary>
        public bool HasPairedDevices => ComboboxValues is { } && ComboboxValues.Any();
    }
}
