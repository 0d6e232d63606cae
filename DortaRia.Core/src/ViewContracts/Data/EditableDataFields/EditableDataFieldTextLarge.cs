/*
 * An EditableDataField subclass that adds no behavior of its own, only constructors that pass the
 * view model, property name and value accessors to the base class, with or without a setter.
 */
using System;
using System.ComponentModel;

namespace DortaRia.Core.ViewContracts.Data.EditableDataFields
{
    public class EditableDataFieldTextLarge : EditableDataField
    {
        public EditableDataFieldTextLarge()
        {
        }

        public EditableDataFieldTextLarge(INotifyPropertyChanged viewModel,
            string propertyName,
            Func<object?> getValue,
            Action<object?> setValue) : base(viewModel, propertyName, getValue,
            setValue)
        {
        }

        public EditableDataFieldTextLarge(INotifyPropertyChanged viewModel,
            string propertyName,
            Func<object?> getValue) : base(viewModel, propertyName, getValue)
        {
        }
    }
}
