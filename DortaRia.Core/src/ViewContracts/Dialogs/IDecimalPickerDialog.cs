/*
 * Disposable dialog fragment that returns a decimal, with setters for the title, the edited value
 * and an integer-only flag.
 */
namespace DortaRia.Core.ViewContracts.Dialogs
{
    using System;

    public interface IDecimalPickerDialog : IDialogFragmentBase<decimal>, IDisposable
    {
        void SetTitle(string title);
        void SetEditValue(decimal value);
        void SetOnlyIntNumbers(bool onlyInt);
    }
}
