/*
 * View model that tells whether the send-email option is visible and selected. It has a command
 * that toggles the option, a nullable callback for selection changes and a settable IsValid flag.
 */
using MvvmCross.Base;
using MvvmCross.Commands;
using MvvmCross.ViewModels;
using System;
using DortaRia.Core.ViewContracts.ViewModels;

namespace DortaRia.Core.ViewContracts.Dialogs
{
    public interface IEditEmailDialogViewModel : IDialogViewModel
    {
        bool IsSendEmailVisible { get; }

        bool IsSendEmailSelected { get; }

        Action? SendEmailSelectionChanged { get; set; }

        IMvxCommand ToggleSendEmailCommand { get; }

        bool IsValid { get; set; }
    }
}
