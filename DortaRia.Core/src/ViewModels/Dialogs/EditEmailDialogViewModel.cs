using System;
using MvvmCross.Commands;
using DortaRia.Core.ViewContracts.Dialogs;

namespace DortaRia.Core.ViewModels.Dialogs;

/// <summary>
/// E-mail entry with the choice whether the document is also sent to the address. The dialog
/// checks the address and sets IsValid; toggling the choice makes it check again.
/// </summary>
public class EditEmailDialogViewModel : DortaRiaBaseViewModel, IEditEmailDialogViewModel
{
    private bool _isSendEmailSelected;
    private bool _isValid;

    public bool IsSendEmailVisible => true;

    public bool IsSendEmailSelected
    {
        get => _isSendEmailSelected;
        private set => SetProperty(ref _isSendEmailSelected, value);
    }

    public Action SendEmailSelectionChanged { get; set; }

    public IMvxCommand ToggleSendEmailCommand => new MvxCommand(() =>
    {
        IsSendEmailSelected = !IsSendEmailSelected;
        SendEmailSelectionChanged?.Invoke();
    });

    public bool IsValid
    {
        get => _isValid;
        set => SetProperty(ref _isValid, value);
    }
}
