/*
 * View model for a message box with a title, a message, two button captions with their commands, a
 * Show2Buttons flag, a nullable close callback and a read-only DialogResult.
 */
using MvvmCross.Commands;
using System;
using DortaRia.Core.Forms;
using DortaRia.Core.FVDB.Helper;

namespace DortaRia.Core.ViewContracts.Dialogs
{
    public interface IMessageBoxDialogViewModel : IDialogViewModel
    {
        string Title { get; set; }

        string Message { get; set; }

        bool Show2Buttons { get; set; }

        string Button1Text { get; set; }

        string Button2Text { get; set; }

        IMvxCommand Button1Command { get; }

        IMvxCommand Button2Command { get; }

        Action? CloseDialogAction { get; set; }

        DialogResult Result { get; }
    }
}
