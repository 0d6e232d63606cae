/*
 * Dialog fragment whose ShowDialog returns a DateTime; SetDate passes in a DateTime.
 */
namespace DortaRia.Core.ViewContracts.Dialogs
{
    using System;

    public interface IDatePickerDialog : IDialogFragmentBase<DateTime>
    {
        void SetDate(DateTime datetime);
    }
}
