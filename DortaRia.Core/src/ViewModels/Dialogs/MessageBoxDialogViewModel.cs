using System;
using MvvmCross.Commands;
using DortaRia.Core.ViewContracts.Dialogs;

namespace DortaRia.Core.ViewModels.Dialogs;

/// <summary>
/// Message box with one (OK) or two (Yes/No) buttons; a button sets Result and closes the dialog.
/// </summary>
public class MessageBoxDialogViewModel : DortaRiaBaseViewModel, IMessageBoxDialogViewModel
{
    private string _title;
    private string _message;
    private string _button1Text;
    private string _button2Text;

    public string Title
    {
        get => _title;
        set => SetProperty(ref _title, value);
    }

    public string Message
    {
        get => _message;
        set => SetProperty(ref _message, value);
    }

    public bool Show2Buttons { get; set; }

    public string Button1Text
    {
        get => _button1Text;
        set => SetProperty(ref _button1Text, value);
    }

    public string Button2Text
    {
        get => _button2Text;
        set => SetProperty(ref _button2Text, value);
    }

    // The first button is Yes when two buttons show, otherwise OK; the second is always No.
    public IMvxCommand Button1Command => new MvxCommand(() => Close(Show2Buttons ? DialogResult.Yes : DialogResult.OK));

    public IMvxCommand Button2Command => new MvxCommand(() => Close(DialogResult.No));

    public Action CloseDialogAction { get; set; }

    public DialogResult Result { get; private set; } = DialogResult.None;

    private void Close(DialogResult result)
    {
        Result = result;
        CloseDialogAction?.Invoke();
    }
}
