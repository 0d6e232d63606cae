namespace DortaRia.Core.ViewContracts.Dialogs
{
    /// <summary>
    /// Waiting dialog the user cannot dismiss; it stays up until Close.
    /// </summary>
    public interface IWaitingViewDialog : IDialogFragmentBase
    {
        void Close();
    }
}
