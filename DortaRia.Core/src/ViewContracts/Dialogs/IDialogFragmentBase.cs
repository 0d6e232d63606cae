/*
 * Two disposable base contracts. The non-generic one has ShowDialog, ShowDialogNonBlocking and
 * RunWhileShowingDialog. The generic one does not derive from it and has only ShowDialog, which
 * returns T.
 */
namespace DortaRia.Core.ViewContracts.Dialogs
{
    using System;

    public interface IDialogFragmentBase : IDisposable
    {
        void ShowDialog();

        void ShowDialogNonBlocking();

        void RunWhileShowingDialog(Action action);
    }

    public interface IDialogFragmentBase<T> : IDisposable
    {
        T ShowDialog();
    }
}
