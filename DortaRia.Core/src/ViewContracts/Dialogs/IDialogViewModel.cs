namespace DortaRia.Core.ViewContracts.Dialogs
{
    /// <summary>
    /// Marks the view model of a dialog: it is resolved by its dialog, not navigated to, so
    /// disposing it does not close a view. The dialog binds it as its view model and disposes it
    /// when it closes.
    /// </summary>
    public interface IDialogViewModel : MvvmCross.ViewModels.IMvxViewModel, System.IDisposable
    {
    }
}
