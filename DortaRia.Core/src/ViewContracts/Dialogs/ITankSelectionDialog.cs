/*
 * Disposable dialog whose ShowDialog returns a tuple of a tank id and a preset quantity, each of
 * which can be null on its own.
 */
namespace DortaRia.Core.ViewContracts.Dialogs
{
    using System;

    public interface ITankSelectionDialog : IDisposable
    {
        ITankSelectionDialogViewModel ViewModel { get; set; }

        (int? TankId, int? PresetQuantity) ShowDialog();

        void ShowDialogNonBlocking();
    }
}
