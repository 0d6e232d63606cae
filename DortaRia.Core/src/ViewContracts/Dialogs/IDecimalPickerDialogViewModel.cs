/*
 * View model that keeps the value as EditText with a read-only maximum length. It offers decrease,
 * increase and done commands, a ShowOnlyInt flag, a nullable close callback and a decimal Result.
 */
using System;
using MvvmCross.Commands;

namespace DortaRia.Core.ViewContracts.Dialogs
{
    public interface IDecimalPickerDialogViewModel : IDialogViewModel
    {
        string Title { get; set; }

        string EditText { get; set; }

        int EditTextMaxLength { get; }

        bool ShowOnlyInt { get; set; }

        IMvxCommand DecreaseCommand { get; }

        IMvxCommand IncreaseCommand { get; }

        IMvxCommand DoneCommand { get; }

        Action? CloseDialogAction { get; set; }

        decimal Result { get; }
    }
}
