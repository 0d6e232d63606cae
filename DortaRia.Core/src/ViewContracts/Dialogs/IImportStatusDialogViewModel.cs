/*
 * View model holding the status message and a read-only IProgressBar, matching the Progress
 * property the dialog declares.
 */
using MvvmCross.Commands;
using MvvmCross.ViewModels;
using DortaRia.Core.ViewContracts.Data;
using DortaRia.Core.ViewContracts.Data.EditableDataFields;
using DortaRia.Core.ViewContracts.ViewModels;

namespace DortaRia.Core.ViewContracts.Dialogs
{
    public interface IImportStatusDialogViewModel : IDialogViewModel
    {
        string Message { get; set; }

        IProgressBar ProgressBar { get; }
    }
}
