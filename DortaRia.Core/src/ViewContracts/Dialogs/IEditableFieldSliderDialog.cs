/*
 * Dialog that is not IDisposable; it holds a settable view model and ShowDialog returns a bool.
 */
namespace DortaRia.Core.ViewContracts.Dialogs
{
    public interface IEditableFieldSliderDialog
    {
        bool ShowDialog();

        IEditableFieldSliderDialogViewModel ViewModel { get; set; }
    }
}
