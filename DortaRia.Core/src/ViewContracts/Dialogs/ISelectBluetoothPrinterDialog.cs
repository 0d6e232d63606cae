/*
 * Dialog fragment that exposes its Bluetooth printer selection view model as a settable property.
 */
namespace DortaRia.Core.ViewContracts.Dialogs
{
    public interface ISelectBluetoothPrinterDialog : IDialogFragmentBase
    {
        ISelectBluetoothPrinterDialogViewModel ViewModel { get; set; }
    }
}
