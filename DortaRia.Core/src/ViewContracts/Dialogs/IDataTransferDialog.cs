/*
 * Non-generic dialog fragment with setters for title, message and a cancel callback, plus a Close
 * method.
 */
namespace DortaRia.Core.ViewContracts.Dialogs
{
    using System;

    public interface IDataTransferDialog : IDialogFragmentBase
    {
        void SetTitle(string title);

        void SetMessage(string message);

        void SetCancelAction(Action cancelAction);

        void Close();
    }
}
