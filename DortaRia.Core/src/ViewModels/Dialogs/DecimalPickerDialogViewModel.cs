/*
 * Drives a numeric input dialog whose value lives in Result, with -1 meaning no value. Text typed
 * into EditText is parsed as an integer when ShowOnlyInt is set, or as a current-culture decimal
 * otherwise. It is accepted only within 0 to MaxNumber. The increase and decrease commands go
 * through the same setter, and Done closes the dialog only when a value is present.
 */
using System.Globalization;
using MvvmCross.Commands;
using System;
using DortaRia.Core.ViewContracts.Dialogs;

namespace DortaRia.Core.ViewModels.Dialogs
{
    public class DecimalPickerDialogViewModel : DortaRiaBaseViewModel, IDecimalPickerDialogViewModel
    {
        #region Properties
        
        private string _title;

        public string Title
        {
            get => _title;
            set => SetProperty(ref _title, value);
        }

        private static decimal MaxNumber => 9999999M;

        public string EditText
        {
            get
            {
                if (Result < 0)
                    return string.Empty;

                return Result.ToString(CultureInfo.CurrentCulture);
            }
            set
            {
                // Rejected input leaves Result unchanged, yet the change notification is still
                // raised. The view then re-reads EditText: typing 12a after 12 reads back as 12.
                var newValue = -1M;

                // Clearing the field is the only path that sets the -1 sentinel, which makes
                // EditText read back as empty.
                if (value == string.Empty)
                {
                    Result = newValue;
                    return;
                }

                if (value.Length <= EditTextMaxLength)
                {
                    if (ShowOnlyInt)
                    {
                        if (int.TryParse(value, out int intValue))
                            newValue = intValue;
                    }
                    else
                    {
                        if (decimal.TryParse(value, NumberStyles.Number, CultureInfo.CurrentCulture, out var decimalValue))
                            newValue = decimalValue;
                    }
                }

                if (newValue >= 0 && newValue <= MaxNumber)
                    Result = newValue;

                UI.RunOnUiThread(()=> RaisePropertyChanged(() => EditText));
            }
        }

        public int EditTextMaxLength
        {
            get
            {
                // Gives 7, the digit count of MaxNumber; longer text is rejected before any
                // parsing.
                return MaxNumber.ToString(CultureInfo.InvariantCulture).Length;
            }
        }

        public bool ShowOnlyInt { get; set; }

        public IMvxCommand DecreaseCommand
        {
            get
            {
                return new MvxCommand(() =>
                    {ChangeEditTextValue(-1);});
            }
        }

        public IMvxCommand IncreaseCommand
        {
            get
            {
                return new MvxCommand(() =>
                        {ChangeEditTextValue(1);});
            }
        }

        public IMvxCommand DoneCommand
        {
            get
            {
                return new MvxCommand(() =>
                {
                    if(Result < 0)
                        return;

                    CloseDialogAction?.Invoke();
                });
            }
        }

        public Action CloseDialogAction { get; set; }

        /// <summary>
        /// Goes through the EditText setter, so the range check applies. Decreasing from 0 produces
        /// -1, which is rejected and leaves 0, while increasing from the empty state (-1) yields 0.
        /// </summary>
        private void ChangeEditTextValue(int value)
        {
            EditText = (Result + value).ToString(CultureInfo.CurrentCulture);
            UI.RunOnUiThread(() => RaisePropertyChanged(() => EditText));
        }

        public decimal Result { get; private set; }

        #endregion
    }
}
