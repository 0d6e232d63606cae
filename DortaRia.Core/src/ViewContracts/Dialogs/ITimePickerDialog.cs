/*
 * Time counterparts of the date picker contracts: SetTime takes a DateTime on both, and each
 * returns a DateTime.
 */
namespace DortaRia.Core.ViewContracts.Dialogs
{
    using System;

    public interface ITimePickerDialog : IDialogFragmentBase<DateTime>
    {
        void SetTime(DateTime datetime);
    }

    public interface ITimePickerDialogViewModel : IDialogViewModel
    {
        void SetTime(DateTime date);

        DateTime Result { get; }
    }
}
