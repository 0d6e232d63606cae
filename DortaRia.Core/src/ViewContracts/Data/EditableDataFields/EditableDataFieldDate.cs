/*
 * Date field that keeps a DateTime next to its text Value and fills it from a picker dialog.
 */
using System;
using System.ComponentModel;
using System.Threading.Tasks;
using MvvmCross.Commands;
using DortaRia.Core.ViewContracts.Dialogs;

namespace DortaRia.Core.ViewContracts.Data.EditableDataFields
{
    public class EditableDataFieldDate : EditableDataField
    {
        DateTime _selectedDate;
        public DateTime SelectedDate
        {
            get
            {
                // An unset date reads as today and writes today's short date text into Value.
                // _selectedDate stays unset, so every read repeats this until a date is assigned.
                if (_selectedDate == DateTime.MinValue)
                {
                    Value = DateTime.Now.ToString("d");
                    return DateTime.Now;
                }

                return _selectedDate;
            }
            set
            {
                _selectedDate = value;
                Value = value.ToString("d");
                OnPropertyChanged(nameof(SelectedDate));
            }
        }

        public EditableDataFieldDate() { }

        public EditableDataFieldDate(INotifyPropertyChanged viewModel, string propertyName, Func<object> getValue, Action<object> setValue) : base(viewModel, propertyName, getValue, setValue)
        {
        }

        public EditableDataFieldDate(INotifyPropertyChanged viewModel, string propertyName, Func<object> getValue) : base(viewModel, propertyName, getValue)
        {
        }

        public IMvxCommand ShowDatePickerCommand => new MvxAsyncCommand(ShowDatePicker, () => Editable);

        private async Task ShowDatePicker()
        {
            await Task.Run(() =>
            {
                var dialog = UI.Resolve<IDatePickerDialog>();
                // Unparseable text leaves date at DateTime.MinValue, which is passed to the dialog
                // unchanged.
                DateTime.TryParse(Value?.ToString(), out var date);
                dialog.SetDate(date);
                // Assigning through SelectedDate also rewrites Value as short date text.
                SelectedDate = dialog.ShowDialog();
            });
        }
    }
}
