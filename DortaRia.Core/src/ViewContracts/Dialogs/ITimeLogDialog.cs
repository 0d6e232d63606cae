/*
 * Disposable dialog with two show methods that both allow cancel by default; only
 * ShowDialogWithResult returns a value, a nullable TimeEntry.
 */
using System;
using DortaRia.Core.Dialogs;

namespace DortaRia.Core.ViewContracts.Dialogs
{
    public interface ITimeLogDialog : IDisposable
    {
        void ShowDialog(bool cancelEnabled=true);
        TimeEntry? ShowDialogWithResult(bool cancelEnabled=true);
    }
}
