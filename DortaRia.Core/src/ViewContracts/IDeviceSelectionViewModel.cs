/*
 * Device selection screen; OnOkPressed takes the chosen FreeDevice and returns a bool, and
 * ShowQuickSelection is a separate entry point.
 */
using DortaRia.Core.ViewContracts.Data;
using DortaRia.Core.ViewContracts.Utils;

namespace DortaRia.Core.ViewContracts
{
	public interface IDeviceSelectionViewModel : IViewModel, IViewModelWithDevices, IPlayButtonLayout, IViewModelWithScanners
	{
        bool OnOkPressed(FreeDevice dv);

        void ShowQuickSelection();
    }
}
