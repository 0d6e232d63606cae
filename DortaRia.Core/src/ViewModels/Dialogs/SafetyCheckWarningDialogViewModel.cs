/*
 * Init replaces the failed items, stores the terminate action, and chooses the button text and
 * extra warning for the option; None, or any other value, clears both texts. The terminate button
 * shows only when both an action and a text exist, so Logout or DetachTrailer without an action
 * show the warning but no button. The button command first invokes CloseAction, then
 * TerminateAction, so the dialog is closed before the check is ended.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using MvvmCross.Commands;
using Dortaria.TextMessage;
using DortaRia.Core.FVDB.Helper;
using DortaRia.Core.SafetyCheck;
using DortaRia.Core.ViewContracts.Dialogs;

namespace DortaRia.Core.ViewModels.Dialogs;

/// <summary>
/// Lists the failed safety check items. With a terminate option a second button ends the check
/// the chosen way (logout or detach trailer) through the given action.
/// </summary>
public class SafetyCheckWarningDialogViewModel : DortaRiaBaseViewModel, ISafetyCheckWarningDialogViewModel
{
    public ObservableCollection<SafetyCheckValue> FailedSafetyCheckItems { get; set; } = new ObservableCollection<SafetyCheckValue>();

    public IMvxCommand TerminateButtonClickedCommand => new MvxCommand(() =>
    {
        // Closing comes first, so the terminate action runs after the dialog is gone.
        CloseAction?.Invoke();
        TerminateAction?.Invoke();
    });

    public Action TerminateAction { get; set; }

    public Action CloseAction { get; set; }

    public string TerminateButtonText { get; set; }

    public string ExtraWarningText { get; set; }

    /// <summary>
    /// For example, option Logout with terminateAction null gives a warning text but no button.
    /// </summary>
    public bool IsTerminateButtonVisible => TerminateAction != null && !string.IsNullOrEmpty(TerminateButtonText);

    public void Init(IEnumerable<SafetyCheckValue> failedItems, TerminateSafetyCheckOptions option = TerminateSafetyCheckOptions.None, Action terminateAction = null)
    {
        // A new collection replaces the old one, so the view only sees it after the notification
        // below.
        FailedSafetyCheckItems = new ObservableCollection<SafetyCheckValue>(failedItems);
        TerminateAction = terminateAction;
        switch (option)
        {
            case TerminateSafetyCheckOptions.Logout:
                TerminateButtonText = TextMsgNg.SafetyCheckWarningDialog_Button_Logout;
                ExtraWarningText = TextMsgNg.SafetyCheckWarningDialog_Logout_Message;
                break;
            case TerminateSafetyCheckOptions.DetachTrailer:
                TerminateButtonText = TextMsgNg.SafetyCheckWarningDialog_Button_DetachTrailer;
                ExtraWarningText = TextMsgNg.SafetyCheckWarningDialog_DetachTrailer_Message;
                break;
            default:
                TerminateButtonText = null;
                ExtraWarningText = null;
                break;
        }
        // Needed because none of the setters here raise a notification.
        RaiseAllPropertiesChanged();
    }
}
