/*
 * A field for picking a time of day. SelectedTime keeps a DateTime and mirrors it into Value as
 * short-time text ("t" pattern). ShowTimePickerCommand opens the resolved ITimePickerDialog on a
 * thread-pool task, seeded with the time parsed from Value, and stores the dialog's result.
 */
using System;
using System.ComponentModel;
using System.Threading.Tasks;
using MvvmCross.Commands;
using DortaRia.Core.ViewContracts.Dialogs;

namespace DortaRia.Core.ViewContracts.Data.EditableDataFields
{
    public class EditableDataFieldTime : EditableDataField
    {
        public DateTime SelectedTime
        {
            get
            {
                // Before any time is set, reading returns the current time and writes it into
                // Value as a side effect, but _selectedTime stays MinValue, so each read gives a
                // fresh Now.
                if (_selectedTime == DateTime.MinValue)
                {
                    Value = DateTime.Now.ToString("t");
                    return DateTime.Now;
                }

                return _selectedTime;
            }
            set
            {
                _selectedTime = value;
                Value = value.ToString("t");
                OnPropertyChanged(nameof(SelectedTime));
            }
        }

        private DateTime _selectedTime;

        public EditableDataFieldTime()
        {
        }

        public EditableDataFieldTime(INotifyPropertyChanged viewModel,
            string propertyName,
            Func<object?> getValue,
            Action<object?> setValue) : base(viewModel, propertyName, getValue,
            setValue)
        {
        }

        public EditableDataFieldTime(INotifyPropertyChanged viewModel,
            string propertyName,
            Func<object?> getValue) : base(viewModel, propertyName, getValue)
        {
        }

        public IMvxCommand ShowTimePickerCommand => new MvxAsyncCommand(ShowTimePicker, () => Editable);

        private async Task ShowTimePicker()
        {
            await Task.Run(() =>
            {
                var timePicker = UI.Resolve<ITimePickerDialog>();
                DateTime currentTime;
                // If Value does not parse, currentTime is DateTime.MinValue and the dialog is
                // seeded with that.
                DateTime.TryParse(Value?.ToString(), out currentTime);
                timePicker.SetTime(currentTime);
                SelectedTime = timePicker.ShowDialog();
            });
        }
    }
}
