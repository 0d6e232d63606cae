using DortaRia.Core.ViewContracts;
using DortaRia.Core.ViewContracts.Dialogs;

namespace DortaRia.Core.ViewModels.Dialogs;

/// <summary>
/// Progress of an import: a status line and the progress bar the platform registers as IProgressBar.
/// </summary>
public class ImportStatusDialogViewModel : DortaRiaBaseViewModel, IImportStatusDialogViewModel
{
    private string _message;

    public string Message
    {
        get => _message;
        set
        {
            _message = value;
            // The import runs on a worker thread.
            UI.RunOnUiThread(() => RaisePropertyChanged(nameof(Message)));
        }
    }

    public IProgressBar ProgressBar { get; } = UI.Resolve<IProgressBar>();
}
