/*
 * Disposable dialog: Init takes a product id and a flag, and ShowDialog returns an int or null.
 */
namespace DortaRia.Core.ViewContracts.Dialogs
{
    public interface IBulkPlantTankSelectionDialog : System.IDisposable
    {
        IBulkPlantTankSelectionViewModel ViewModel { get; set; }

        int? ShowDialog();
        void Init(int selectedProductId, bool showPreviousSelectedTank);
    }
}
