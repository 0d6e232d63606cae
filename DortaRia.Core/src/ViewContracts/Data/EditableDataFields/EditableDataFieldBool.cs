/*
 * Boolean field whose command flips the value while the field is editable.
 */
using MvvmCross.Commands;
using System;
using System.ComponentModel;

namespace DortaRia.Core.ViewContracts.Data.EditableDataFields
{
    public class EditableDataFieldBool : EditableDataField
    {
        public EditableDataFieldBool()
        { }

        public EditableDataFieldBool(INotifyPropertyChanged viewModel, string propertyName, Func<object> getValue, Action<object> setValue) : base(viewModel, propertyName, getValue, setValue)
        {
        }

        public EditableDataFieldBool(INotifyPropertyChanged viewModel, string propertyName, Func<object> getValue) : base(viewModel, propertyName, getValue)
        {
        }

        public IMvxCommand ToggleCheckboxCheckedCommand => new MvxCommand(ToggleCheckboxChecked, () => Editable);
        private void ToggleCheckboxChecked()
        {
            // Convert.ToBoolean maps null to false, so an unset value becomes true. The write goes
            // through the base Value setter, view model included.
            Value = !Convert.ToBoolean(Value);
        }
    }
}
