/*
 * View model that holds only a settable title and a message text.
 */
namespace DortaRia.Core.ViewContracts.Dialogs
{
    public interface IDataTransferDialogViewModel : IDialogViewModel
    {
        string Title { get; set; }

        string Message { get; set; }
    }
}
