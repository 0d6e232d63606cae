/*
 * View model that carries a ShortMessage and two button commands gated by IsButtonEnabled. It
 * tracks whether a text answer is visible and selected, with a command that toggles it, and has a
 * nullable close callback.
 */
namespace DortaRia.Core.ViewContracts.Dialogs
{
    using System;
    using MvvmCross.Commands;
    using DortaRia.Core.FVDB.Message;
    using DortaRia.Core.ViewContracts.Utils;
    using DortaRia.Core.Work;

    public interface IMessageReadDialogViewModel : IDialogViewModel
    {
        ShortMessage Message { get; set; }

        bool IsTextAnswerVisible { get; }

        bool IsTextAnswerSelected { get; }

        IMvxCommand ClickBt1Command { get; }

        IMvxCommand ClickBt2Command { get; }

        bool IsButtonEnabled { get; }

        IMvxCommand ToggleTextAnswerCommand { get; }

        Action? CloseDialog { get; set; }
    }
}
