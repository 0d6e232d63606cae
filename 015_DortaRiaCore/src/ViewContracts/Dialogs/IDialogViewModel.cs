namespace DortaRia.Core.ViewContracts.Dialogs
{
    /// <summary>
    /// Marks the view model of a dialog: it is resolved by its dialog, not navigated to, so
    /// disposing it does not close a view.
    /// </summary>
    public interface IDialogViewModel
    {
    }
}
