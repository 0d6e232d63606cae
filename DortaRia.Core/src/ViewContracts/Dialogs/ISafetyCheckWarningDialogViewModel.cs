/*
 * View model that lists failed safety check values in an observable collection, with a terminate
 * command, nullable terminate and close callbacks, and optional texts for the terminate button and
 * an extra warning.
 */
namespace DortaRia.Core.ViewContracts.Dialogs
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using MvvmCross.Commands;
    using DortaRia.Core.FVDB.Helper;
    using DortaRia.Core.SafetyCheck;

    public interface ISafetyCheckWarningDialogViewModel : IDialogViewModel
    {
        ObservableCollection<SafetyCheckValue> FailedSafetyCheckItems { get; set; }

        IMvxCommand TerminateButtonClickedCommand { get; }

        Action? TerminateAction { get; set; }

        Action? CloseAction { get; set; }

        string? TerminateButtonText { get; set; }

        string? ExtraWarningText { get; set; }

        /// <summary>
        /// Takes the same parameters and defaults as the dialog's InitDialog; the optional callback
        /// has the same Action type as TerminateAction.
        /// </summary>
        void Init(IEnumerable<SafetyCheckValue> failedItems, TerminateSafetyCheckOptions option = TerminateSafetyCheckOptions.None, Action? terminateAction = null);
    }
}
