/*
 * View model that holds the entry as text in Value and as a decimal Result, with digit limits
 * before and after the point, an IsValid flag, DoneCommand and a nullable close callback.
 */
namespace DortaRia.Core.ViewContracts.Dialogs
{
    using System;
    using MvvmCross.Commands;

    public interface IChillerTemperatureDialogViewModel : IDialogViewModel, IDisposable
    {
        Action? CloseDialogAction { get; set; }

        IMvxCommand DoneCommand { get; }

        bool IsValid { get; }

        int MaxDecimalPlaces { get; }

        int MaxLengthBeforeDecimalPlaces { get; }

        decimal Result { get; }

        string Unit { get; set; }

        string Value { get; }
    }
}
