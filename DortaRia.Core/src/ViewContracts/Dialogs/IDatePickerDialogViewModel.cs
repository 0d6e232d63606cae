/*
 * View model that takes a date through SetDate and exposes a read-only DateTime Result.
 */
namespace DortaRia.Core.ViewContracts.Dialogs
{
    using System;

    public interface IDatePickerDialogViewModel : IDialogViewModel
    {
        void SetDate(DateTime date);

        DateTime Result { get; }
    }
}
