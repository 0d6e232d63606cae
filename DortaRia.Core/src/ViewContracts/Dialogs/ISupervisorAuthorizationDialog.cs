/*
 * Dialog fragment that returns a FahrerInfo from ShowDialog and exposes its view model as
 * read-only.
 */
namespace DortaRia.Core.ViewContracts.Dialogs
{
    using DortaRia.Core.FVDB.Fahrer;

    public interface ISupervisorAuthorizationDialog : IDialogFragmentBase<FahrerInfo>
    {
        ISupervisorAuthorizationDialogViewModel ViewModel { get; }
    }
}
