/*
 * A heading-style field whose IsTitle combines Bold and Underlined; it never counts as empty.
 */
using System;
using System.ComponentModel;

namespace DortaRia.Core.ViewContracts.Data.EditableDataFields
{
    public class EditableDataFieldTitle : EditableDataField
    {
        public bool IsTitle
        {
            // Reads true only when both flags are set; assigning it sets both to the same value.
            // None of these setters raise change notifications.
            get => Bold && Underlined;
            set
            {
                Bold = value;
                Underlined = value;
            }
        }

        public bool Bold { get; set; }
        public bool Underlined { get; set; }

        public EditableDataFieldTitle()
        {
        }

        public EditableDataFieldTitle(INotifyPropertyChanged viewModel,
            string propertyName,
            Func<object?> getValue,
            Action<object?> setValue) : base(viewModel, propertyName, getValue,
            setValue)
        {
        }

        public EditableDataFieldTitle(INotifyPropertyChanged viewModel,
            string propertyName,
            Func<object?> getValue) : base(viewModel, propertyName, getValue)
        {
        }

        public override bool IsValueEmpty => false;
    }
}
