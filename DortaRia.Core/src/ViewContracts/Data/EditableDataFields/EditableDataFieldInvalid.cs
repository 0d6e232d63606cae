/*
 * Field subclass with no behavior of its own: each constructor forwards to the matching base
 * constructor, so it acts exactly like EditableDataField and differs only by its type.
 */
using System;
using System.ComponentModel;

namespace DortaRia.Core.ViewContracts.Data.EditableDataFields
{
    public class EditableDataFieldInvalid : EditableDataField
    {
        public EditableDataFieldInvalid()
        { }

        public EditableDataFieldInvalid(INotifyPropertyChanged viewModel, string propertyName, Func<object> getValue, Action<object> setValue) : base(viewModel, propertyName, getValue, setValue)
        {
        }

        public EditableDataFieldInvalid(INotifyPropertyChanged viewModel, string propertyName, Func<object> getValue) : base(viewModel, propertyName, getValue)
        {
        }
    }
}
