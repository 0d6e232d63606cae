/*
 * View model that also implements IViewModelWithScanners. It offers printer selection fields, a
 * status text, a nullable current task id and a scanning-enabled flag, plus scan, save and cancel
 * commands and nullable completion and close callbacks.
 */
using MvvmCross.Commands;
using System;
using DortaRia.Core.ViewContracts.Data;
using DortaRia.Core.ViewContracts.Data.EditableDataFields;
using DortaRia.Core.ViewContracts.Utils;

namespace DortaRia.Core.ViewContracts.Dialogs
{
    public interface ISelectBluetoothPrinterDialogViewModel : IDialogViewModel, IViewModelWithScanners
    {
        EditableDataFieldList PrinterSelectionFields { get; }

        string Status { get; }

        int? CurrentTaskId { get; }

        bool ScanningEnabled { get; }

        IMvxCommand ScanButtonClickedCommand { get; }

        IMvxCommand SaveCommand { get; }

        IMvxCommand CancelCommand { get; }

        Action? OnCompleteAction { get; set; }

        Action? CloseDialog { get; set; }
    }
}
