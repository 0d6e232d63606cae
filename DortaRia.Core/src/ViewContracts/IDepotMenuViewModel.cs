/*
 * Main menu child with commands to create an order and to show the print dialog.
 */
using MvvmCross.Commands;

namespace DortaRia.Core.ViewContracts
{
    public interface IDepotMenuViewModel : IMainMenuChildViewModel
    {
        IMvxCommand CreateNewOrderCommand { get; }
        IMvxCommand ShowPrintDialogCommand { get; }
    }
}
