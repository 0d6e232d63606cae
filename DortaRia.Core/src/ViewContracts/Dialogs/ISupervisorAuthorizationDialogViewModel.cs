/*
 * View model that also implements IViewModelWithScanners. It combines auto-complete text and
 * suggestions, a selected driver, a password, OK and cancel commands, a barcode scan command with
 * its enabled flag, and a nullable FahrerInfo Result.
 */
namespace DortaRia.Core.ViewContracts.Dialogs
{
    using System;
    using System.Collections.Generic;
    using MvvmCross.Commands;
    using DortaRia.Core.FVDB.Fahrer;
    using DortaRia.Core.Utils.pcControls;
    using DortaRia.Core.ViewContracts.Utils;

    public interface ISupervisorAuthorizationDialogViewModel : IDialogViewModel, IViewModelWithScanners
    {
        string? Message { get; set; }
        string? ErrorMessageWhenNotAuthorized { get; set; }

        string? AutoCompleteText { get; set; }

        /// <summary>
        /// Each suggestion wraps a nullable FahrerInfo, so an entry may carry no driver at all.
        /// </summary>
        List<ComboBoxItem<FahrerInfo?>> AutoCompleteSuggestions { get; set; }

        ComboBoxItem<FahrerInfo?>? SelectedDriver { get; set; }
        string? Password { get; set; }

        FahrerInfo? Result { get; }

        IMvxCommand OkCommand { get; }

        IMvxCommand CancelCommand { get; }

        Action? CloseDialog { get; set; }

        bool BarcodeScanningEnabled { get; }

        IMvxCommand ScanBarcodeCommand { get; }
    }
}
