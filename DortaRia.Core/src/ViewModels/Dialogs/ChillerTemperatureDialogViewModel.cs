/*
 * Dialog for entering a chiller temperature as text. Each assignment to Value parses the text and
 * updates Result and IsValid. DoneCommand invokes the close action whether the input is valid or
 * not.
 */
using System;
using System.Globalization;
using MvvmCross.Commands;
using DortaRia.Core.ViewContracts.Dialogs;

namespace DortaRia.Core.ViewModels.Dialogs;

public class ChillerTemperatureDialogViewModel : DortaRiaBaseViewModel, IChillerTemperatureDialogViewModel
{
    public Action CloseDialogAction { get; set; }

    public IMvxCommand DoneCommand => new MvxCommand(() => CloseDialogAction?.Invoke());

    private bool _isValid;

    public bool IsValid
    {
        get => _isValid;
        set
        {
            _isValid = value;
            RaisePropertyChanged(nameof(IsValid));
        }
    }

    public int MaxDecimalPlaces { get; } = 2;

    public int MaxLengthBeforeDecimalPlaces { get; } = 2;

    private string _value;

    public decimal Result { get; set; }

    public string Unit { get; set; }

    public string Value
    {
        get => _value;
        set
        {
            _value = value;
            Result = Validate(value);
        }
    }

    private decimal Validate(string etText)
    {
        string[] splitDecimal = etText.Split('.');
        // Valid only with exactly one '.' and exactly two digits after it. "4.50" is valid with
        // Result 4.50. "4.5" is invalid although Result is still 4.5.
        IsValid = decimal.TryParse(etText, NumberStyles.Number, CultureInfo.InvariantCulture, out decimal result) && splitDecimal.Length == 2 &&
                  splitDecimal[1].Length == MaxDecimalPlaces;
        return result;
    }
}
