using System.Collections.Generic;
using DortaRia.Core.ViewContracts.Data;
using DortaRia.Core.ViewContracts.Dialogs;

namespace DortaRia.Core.ViewModels.Dialogs;

/// <summary>
/// Progress of sending the configuration to the registers; each register line shows its own state.
/// Title and message are set from the transfer thread.
/// </summary>
public class RegisterTransferConfigDialogViewModel : DortaRiaBaseViewModel, IRegisterTransferConfigDialogViewModel
{
    private string _title;
    private string _message;

    public string Title
    {
        get => _title;
        set
        {
            _title = value;
            UI.RunOnUiThread(() => RaisePropertyChanged(nameof(Title)));
        }
    }

    public string Message
    {
        get => _message;
        set
        {
            _message = value;
            UI.RunOnUiThread(() => RaisePropertyChanged(nameof(Message)));
        }
    }

    public List<RegisterConfig> RegisterConfigs { get; private set; } = new List<RegisterConfig>();

    public void SetRegisterConfigs(List<RegisterConfig> registerConfigs)
    {
        RegisterConfigs = registerConfigs;
        UI.RunOnUiThread(() => RaisePropertyChanged(nameof(RegisterConfigs)));
    }
}
