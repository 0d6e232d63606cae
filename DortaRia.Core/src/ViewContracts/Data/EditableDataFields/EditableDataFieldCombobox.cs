/*
 * Selection field over an array of choices, optionally led by a localized select placeholder. Its
 * own Value maps that placeholder back to null before storing through the view model setter or
 * locally. It updates only the icon, leaving text color and adjustment untouched.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Dortaria.TextMessage;

namespace DortaRia.Core.ViewContracts.Data.EditableDataFields
{
    public class EditableDataFieldCombobox : EditableDataField
    {
        private object[] _comboboxValues;

        public EditableDataFieldCombobox(bool showSelectText)
        {
            ShowSelectText = showSelectText;
        }

        public EditableDataFieldCombobox(INotifyPropertyChanged viewModel, string propertyName, Func<object> getValue, Action<object> setValue, bool showSelectText) : base(viewModel, propertyName, getValue, setValue)
        {
            ShowSelectText = showSelectText;
        }

        public EditableDataFieldCombobox(INotifyPropertyChanged viewModel, string propertyName, Func<object> getValue, bool showSelectText) : base(viewModel, propertyName, getValue)
        {
            ShowSelectText = showSelectText;
        }

        bool ShowSelectText { get; set; }

        public object[] ComboboxValues
        {
            get { return _comboboxValues; }
            set
            {
                // The placeholder is copied in as entry 0. ComboboxValues raises no change
                // notification in either branch.
                if (ShowSelectText)
                {
                    // A null array throws ArgumentNullException here when the placeholder is on;
                    // without the placeholder, null is stored as is.
                    var list = new List<object>(value);
                    list.Insert(0, TextMsgNg.ComboBox_Select);
                    _comboboxValues = list.ToArray();
                }
                else
                {
                    _comboboxValues = value;
                }
            }
        }

        /// <summary>
        /// Hides the base Value, so code holding an EditableDataField reference still reaches the
        /// base setter; SetValueEmpty is not consulted here.
        /// </summary>
        public new object Value
        {
            get { return UsesViewModelProperty ? _getValue() : _value; }
            set
            {
                if (Equals(Value, value)) return;

                // Picking the placeholder clears the selection to null.
                if (Equals(value, TextMsgNg.ComboBox_Select))
                {
                    value = null;
                }

                if (UsesViewModelProperty)
                {
                    _setValue(value);
                }
                else
                {
                    _value = value;
                }

                OnPropertyChanged(nameof(Value));
                UpdateIcon(value);
            }
        }

        public bool ExtraWide { get; set; }
    }
}
