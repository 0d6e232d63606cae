/*
 * Boolean settings field with the same toggle as EditableDataFieldBool; its command runs only
 * while Editable.
 */
using MvvmCross.Commands;
using System;
using System.ComponentModel;

namespace DortaRia.Core.ViewContracts.Data.EditableDataFields
{
    public class EditableDataFieldSettingsBool : EditableDataField
    {
        public EditableDataFieldSettingsBool()
        { }

        public EditableDataFieldSettingsBool(INotifyPropertyChanged viewModel, string propertyName, Func<object> getValue, Action<object> setValue) : base(viewModel, propertyName, getValue, setValue)
        {
        }

        public EditableDataFieldSettingsBool(INotifyPropertyChanged viewModel, string propertyName, Func<object> getValue) : base(viewModel, propertyName, getValue)
        {
        }

        public IMvxCommand ToggleCheckboxCheckedCommand => new MvxCommand(ToggleCheckboxChecked, () => Editable);
        private void ToggleCheckboxChecked()
        {
            // Null converts to false and so toggles to true; the result is written through the
            // base Value setter.
            Value = !Convert.ToBoolean(Value);
        }
    }
}
