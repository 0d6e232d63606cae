/*
 * A yes/no field holding a nullable bool in Value. YesCommand and NoCommand, enabled while the
 * field is editable, set that value and notify YesSelected and NoSelected; a null Value leaves
 * both false.
 */
using System;
using System.ComponentModel;
using MvvmCross.Commands;

namespace DortaRia.Core.ViewContracts.Data.EditableDataFields
{
    public class EditableDataFieldYesNo : EditableDataField
    {
        public bool YesSelected
        {
            get
            {
                // The cast needs Value to be null or a boxed bool; any other type throws
                // InvalidCastException.
                var yesNo = (bool?)Value;
                return yesNo.HasValue && yesNo.Value;
            }
        }

        public bool NoSelected
        {
            get
            {
                var yesNo = (bool?)Value;
                return yesNo.HasValue && !yesNo.Value;
            }
        }

        public EditableDataFieldYesNo()
        {
        }

        public EditableDataFieldYesNo(INotifyPropertyChanged viewModel,
            string propertyName,
            Func<object?> getValue,
            Action<object?> setValue) : base(viewModel, propertyName, getValue,
            setValue)
        {
        }

        public EditableDataFieldYesNo(INotifyPropertyChanged viewModel,
            string propertyName,
            Func<object?> getValue) : base(viewModel, propertyName, getValue)
        {
        }

        public IMvxCommand YesCommand => new MvxCommand(() => ToggleSelection(true), () => Editable);

        public IMvxCommand NoCommand => new MvxCommand(() => ToggleSelection(false), () => Editable);

        /// <summary>
        /// Choosing the same answer again keeps it set; this method never resets Value to null.
        /// </summary>
        private void ToggleSelection(bool yesSelected)
        {
            Value = yesSelected;
            OnPropertyChanged("YesSelected");
            OnPropertyChanged("NoSelected");
        }
    }
}
