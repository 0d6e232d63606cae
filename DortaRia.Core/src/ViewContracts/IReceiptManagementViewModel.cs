/*
 * Receipt list contract that loads data, closes, and signs several receipts.
 */
using MvvmCross.ViewModels;

namespace DortaRia.Core.ViewContracts
{
    public interface IReceiptManagementViewModel : IMvxViewModel
    {
        void LoadData();

        void Close();
        void SignMultipleReceipts();
    }
}
