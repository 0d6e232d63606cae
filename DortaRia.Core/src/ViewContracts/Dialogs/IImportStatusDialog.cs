/*
 * Dialog fragment with an IProgressBar, a status setter that takes an index, a total count and a
 * text, ResetProgress and Close.
 */
namespace DortaRia.Core.ViewContracts.Dialogs
{
    using System;

    public interface IImportStatusDialog : IDialogFragmentBase
    {
        IProgressBar Progress { get; }

        void SetStatusText(int index, int all, string newText);

        void ResetProgress();

        void Close();
    }
}
