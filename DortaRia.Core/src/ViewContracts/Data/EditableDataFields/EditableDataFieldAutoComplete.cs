using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;

namespace DortaRia.Core.ViewContracts.Data.EditableDataFields
{
    /// <summary>
    /// Auto-complete field. Fields sharing an Identifier in AllAutoCompleteFields suggest each
    /// other's values, and an empty field takes over the most recently edited sibling value.
    /// </summary>
    public class EditableDataFieldAutoComplete : EditableDataField
    {
        private IEnumerable<object> _autoCompleteValues;
        private bool _valueWasAutomaticallyUpdated;
        private object _selectedValue;
        private object _previousSelectedValue;

        public EditableDataFieldAutoComplete()
        {
        }

        public EditableDataFieldAutoComplete(INotifyPropertyChanged viewModel, string propertyName, Func<object> getValue, Action<object> setValue) : base(viewModel, propertyName, getValue, setValue)
        {
        }

        public EditableDataFieldAutoComplete(INotifyPropertyChanged viewModel, string propertyName, Func<object> getValue) : base(viewModel, propertyName, getValue)
        {
        }

        public IEnumerable<object> AutoCompleteValues
        {
            get { return GetFilteredAutoCompleteValues(); }
            set
            {
                _autoCompleteValues = value;
                OnPropertyChanged(nameof(AutoCompleteValues));
            }
        }

        public bool ExtraWide { get; set; }

        /// <summary>
        /// Filters autocomplete suggestions based on contents in m control
        /// For example, if you type "127" then only those auto complete values containing "127" will be shown
        /// </summary>
        public bool FilterAutoCompleteValuesByInput { get; set; }

        /// <summary>
        /// The raw backing value, read without the auto-fill side effects of Value.
        /// </summary>
        public object CurrentValue => _value;

        /// <summary>
        /// A value counts as filled when its text is not empty, so a number is filled too.
        /// </summary>
        public override bool IsValueEmpty => string.IsNullOrEmpty(_value?.ToString());

        /// <summary>
        /// !! must be object, otherwise we might have to jump thru hoops
        /// to convert the incoming int / decimal values to string
        /// </summary>
        public new object Value
        {
            // The first read of an empty field fills it from the newest sibling, but only once per
            // field. A user clearing it later does not trigger another fill.
            get
            {
                if (IsValueEmpty && !_valueWasAutomaticallyUpdated)
                {
                    _value = GetValueOfLastUpdatedField();
                    _valueWasAutomaticallyUpdated = true;

                    ValueChanged();

                    SelectedValue = _value;
                }

                return _value;
            }
            set
            {
                if (Equals(_value, value))
                {
                    return;
                }

                // Hides the base setter, so the value is always kept in _value and never written
                // to a view-model setter.
                _value = value;

                // if not switched to other vehicle then update timestamp when value was edited
                if (!IsValueEmpty)
                {
                    // Only non-empty edits are timestamped, so clearing a field does not make it
                    // the newest source for auto-fill.
                    LastUpdated = DateTime.Now;
                }

                UpdateSelectedValue();
                ValueChanged();
            }
        }

        private void ValueChanged()
        {
            OnPropertyChanged("Value");

            if (FilterAutoCompleteValuesByInput)
            {
                // Refreshes the suggestions 100 ms later on the UI thread, after the new input has
                // been applied.
                Task.Delay(100).ContinueWith(_ =>
                {
                    return UI.RunOnUiThread(() =>
                    {
                        OnPropertyChanged(nameof(AutoCompleteValues));
                    });
                });
            }
        }

        /// <summary>
        /// Autocomplete suggestion tapped by user?
        /// </summary>
        public object SelectedValue
        {
            get => _selectedValue;
            set
            {
                _selectedValue = value;
                OnPropertyChanged(nameof(SelectedValue));
            }
        }

        private void UpdateSelectedValue()
        {
            // _value may be null here, e.g. when the input is cleared.
            var value = CurrentValue?.ToString();
            // Nothing changes when the selection is stable and already matches the text.
            if (Equals(_previousSelectedValue, SelectedValue) && Equals(value, SelectedValue?.ToString())) return;

            // if same the value is just states this fo another time
            // otherwise we have probably changed it here
            _previousSelectedValue = SelectedValue ?? _previousSelectedValue;

            // either way selected value should be reset
            SelectedValue = null;

            // if value is the same as on the last update it can be set again
            if (Equals(value, _previousSelectedValue?.ToString()))
            {
                SelectedValue = _previousSelectedValue;
            }
        }

        public DateTime LastUpdated { get; set; }

        /// <summary>
        /// All EditableDataField containing all other fields that are part of
        /// this auto complete group. Groups are build by setting the same <paramref name="Identifier"/>
        /// </summary>
        public IEnumerable<EditableDataFieldAutoComplete> AllAutoCompleteFields { get; set; }

        /// <summary>
        /// If AllAutoCompleteFields != null AND Identifier != null then autocomplete is populated
        /// based on the other values in all fields
        /// </summary>
        public string Identifier { get; set; }

        private IEnumerable<object> GetAllAutoCompleteValues()
        {
            if (AllAutoCompleteFields == null || Identifier == null)
            {
                return _autoCompleteValues;
            }

            // Suggestions are the distinct values of the filled siblings.
            return
                GetMatchingFilledAutoCompleteFields()
                    .Select(f => f.CurrentValue)
                    .Distinct();
        }

        private IEnumerable<object> GetFilteredAutoCompleteValues()
        {
            // Reading Value here may trigger the one-time auto-fill.
            var currentValueStr = Value as string;
            var filteredValues = GetAllAutoCompleteValues();

            // filter values if enabled
            if (FilterAutoCompleteValuesByInput && filteredValues != null && !string.IsNullOrWhiteSpace(currentValueStr))
            {
                filteredValues = filteredValues.Where(v => v.ToString().IndexOf(currentValueStr, StringComparison.CurrentCultureIgnoreCase) > -1);
            }

            return filteredValues;
        }

        private object GetValueOfLastUpdatedField()
        {
            if (AllAutoCompleteFields == null || Identifier == null)
            {
                return null;
            }

            // Siblings never edited keep DateTime.MinValue and are never picked; on equal
            // timestamps the first one wins.
            DateTime lastUpdated = DateTime.MinValue;
            object lastUpdatedValue = null;
            foreach (EditableDataFieldAutoComplete field in GetMatchingFilledAutoCompleteFields())
            {
                if (field.LastUpdated > lastUpdated)
                {
                    lastUpdatedValue = field.CurrentValue;
                    lastUpdated = field.LastUpdated;
                }
            }

            return lastUpdatedValue;
        }

        private IEnumerable<EditableDataFieldAutoComplete> GetMatchingFilledAutoCompleteFields()
        {
            return
                from f in AllAutoCompleteFields
                where
                    f != this &&
                    f.Identifier == Identifier &&
                    !f.IsValueEmpty
                select f;
        }
    }
}
