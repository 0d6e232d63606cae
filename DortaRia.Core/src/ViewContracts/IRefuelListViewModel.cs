/*
 * Refuel list contract for one parent tour position, exposing the inventory product, its total
 * quantity, barcode scanning and the register inventory configuration command.
 */
using DortaRia.Core.ViewContracts.Data;
using DortaRia.Core.ViewContracts.Utils;
using MvvmCross.Commands;

namespace DortaRia.Core.ViewContracts
{
    public interface IRefuelListViewModel : IViewModel, IMainMenuChildViewModel, IChildViewModel, IPlayButtonLayout, IFragmentViewModelWithScanners
    {
        /// <summary>
        /// Settable, unlike the other data members here.
        /// </summary>
        TourPosition ParentOsrTourPosition { get; set; }
        ProductOrder InventoryProduct { get; }
        float TotalQuantity { get; }
        void Cancel();

        void ScanBarcode();
        void Init();
        IMvxCommand RegistersInventoryConfigCommand { get; }
    }
}
